/*
 * Typed wrapper over CollectionBase whose members each forward to the base list, so positions
 * follow insertion order and the indexer casts each stored entry back to NinePatchItem. The menu's
 * key handling looks up Items[Index], so it relies on each item sitting at the position equal to
 * its Index.
 */
using System;
using System.Collections.Generic;

namespace ElviTor
{
    public class NinePatchItemCollections : System.Collections.CollectionBase
    {
        public void Remove(NinePatchItem value)
        {
            base.List.Remove(value);
        }

        public bool Contains(NinePatchItem value)
        {
            return base.List.Contains(value);
        }

        public void Insert(int index, NinePatchItem value)
        {
            base.List.Insert(index, value);
        }

        public int IndexOf(NinePatchItem value)
        {
            return base.List.IndexOf(value);
        }


        public int Add(NinePatchItem value)
        {
            return base.List.Add(value);
        }

        public NinePatchItem this[int index]
        {
            get
            {
                return (NinePatchItem)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }
    }

   
}
