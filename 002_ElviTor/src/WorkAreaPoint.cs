/*
 * Pairs an XCoord value with a name that defaults to empty.
 */
using QUADATIA.QuadatiaMath;

namespace ElviTor
{
    public class WorkAreaPoint
    {
        public XCoord Item;
        public string Name = string.Empty;
    }
}
