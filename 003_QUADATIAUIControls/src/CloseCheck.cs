/*
 * Decides whether a set of controls may close by asking, depth first, each control that implements
 * IClosecheckable, and answers false at the first refusal.
 */
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public static class CloseCheck
    {
        /// <summary>
        /// 为关闭而对一个容器中的控件进行检查。
        /// </summary>
        /// <param name="container"></param>
        /// <returns>是否可以关闭。</returns>
        public static bool Check(Control container)
        {
            return Check(container, true);
        }

        /// <summary>
        /// 为关闭而对一个容器中的控件进行检查。
        /// </summary>
        /// <param name="container"></param>
        /// <param name="recursion"></param>
        /// <returns>是否可以关闭。</returns>
        public static bool Check(Control container, bool recursion)
        {
            // Only direct children are listed here; deeper levels are reached through the
            // recursive call.
            foreach (Control control in container.Controls)
            {
                if (control.Controls.Count > 0)
                {
                    if (recursion)
                    {
                        // The nested call uses the one-argument overload, so every lower level is
                        // walked too.
                        if (!Check(control))
                        {
                            return false;
                        }
                    }
                }
                // A control that holds children is still asked itself, after its subtree has
                // agreed.
                if (control is IClosecheckable)
                {
                    if (!(control as IClosecheckable).CloseCheck())
                    {
                        return false;
                    }
                }
            }
            // Reached when no child refused, including an empty container.
            return true;
        }
    }
}
