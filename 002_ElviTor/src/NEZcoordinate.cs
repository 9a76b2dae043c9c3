/*
 * Supplies coordinate axis and difference labels, each chosen between two variants by the isXYH
 * flag that every method takes. The string methods look up one of two text ids and return that
 * text. The ListView and CustomListView overloads write the looked-up text straight into a header
 * at a given column index. Every method and branch uses a distinct text id, and no method reads
 * any other state.
 */
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 北東地坐標系文字轉換工具
    /// </summary>
    public class NEZcoordinate
    {
        /// <summary>
        /// Picks one of two looked-up texts by isXYH for the first axis label; the other string
        /// methods follow this same shape.
        /// </summary>
        public static string XtoN(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152482);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152490);
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the second axis label.
        /// </summary>
        public static string YtoE(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152498);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152506);
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for the third axis label.
        /// </summary>
        public static string HtoZ(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152514);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152522);
            }

            return ret;
        }

        /// <summary>
        /// Difference labels start here, one method per axis, each again split by isXYH.
        /// </summary>
        public static string DxToDN(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152530);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152538);
            }

            return ret;
        }

        /// <summary>
        /// Difference label for the second axis.
        /// </summary>
        public static string DyToDE(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152546);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152554);
            }

            return ret;
        }

        /// <summary>
        /// Difference label for the third axis.
        /// </summary>
        public static string DhToDZ(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152562);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152570);
            }

            return ret;
        }

        /// <summary>
        /// Text for the whole coordinate set rather than for a single axis.
        /// </summary>
        public static string xyhOrNEZ(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152578);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152588);
            }

            return ret;
        }



        /// <summary>
        /// List view form of the first axis label; its ids differ from those of the header-setting
        /// overload of the same name.
        /// </summary>
        public static string ListViewXtoN(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152598);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152604);
            }

            return ret;
        }

        /// <summary>
        /// List view form of the second axis label, returned rather than written into a control.
        /// </summary>
        public static string ListViewYtoE(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152610);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152616);
            }

            return ret;
        }

        /// <summary>
        /// List view form of the third axis label, returned rather than written into a control.
        /// </summary>
        public static string ListViewHtoZ(bool isXYH)
        {
            string ret;
            if (isXYH)
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152622);
            }
            else
            {
                ret = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152628);
            }

            return ret;
        }

        /// <summary>
        /// Writes the label into the header of column index of lv, so index must be a valid column
        /// of lv or the collection indexer throws. lv is only read through; the reference itself is
        /// never replaced.
        /// </summary>
        public static void ListViewXtoN(bool isXYH, ref ListView lv, int index)
        {
            if (isXYH)
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152634);
            }
            else
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152640);
            }
        }

        /// <summary>
        /// Same as the overload above, for the second axis column.
        /// </summary>
        public static void ListViewYtoE(bool isXYH, ref ListView lv, int index)
        {
            if (isXYH)
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152646);
            }
            else
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152652);
            }
        }

        /// <summary>
        /// Same as the overload above, for the third axis column.
        /// </summary>
        public static void ListViewHtoZ(bool isXYH, ref ListView lv, int index)
        {
            if (isXYH)
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152658);
            }
            else
            {
                lv.Columns[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152664);
            }
        }

        /// <summary>
        /// Counterpart of the ListView overloads for CustomListView, writing into zColItems at
        /// index, which must exist.
        /// </summary>
        public static void UIListViewXtoN(bool isXYH, ref CustomListView clv, int index)
        {
            if (isXYH)
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152670);
            }
            else
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152676);
            }
        }

        /// <summary>
        /// Second axis header for CustomListView.
        /// </summary>
        public static void UIListViewYtoE(bool isXYH, ref CustomListView clv, int index)
        {
            if (isXYH)
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152682);
            }
            else
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152688);
            }
        }

        /// <summary>
        /// Third axis header for CustomListView.
        /// </summary>
        public static void UIListViewHtoZ(bool isXYH, ref CustomListView clv, int index)
        {
            if (isXYH)
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152694);
            }
            else
            {
                clv.zColItems[index].Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(152700);
            }
        }


    }
}
