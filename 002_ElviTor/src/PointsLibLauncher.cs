/*
 * Opens one of four point table views in a modal frame. Each public method passes a fixed id and
 * caption to ShowLibForm, which builds the matching control, wraps it in frmFrame and shows it as
 * a dialog.
 */
using System.Windows.Forms;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// 點表數據窗體啟動工具
    /// </summary>
    public static class PointsLibLauncher
    {
        /// <summary>
        /// 開啟儲存點表窗體
        /// </summary>
        public static void OpenStorePointsLib(Control boss)
        {
            ShowLibForm(0, Resources.Txt_StoredPoints, boss);
        }

        /// <summary>
        /// 開啟控制點表窗體
        /// </summary>
        public static void OpenControlPointsLib(Control boss)
        {
            ShowLibForm(1, Resources.Txt_ControlPoints, boss);
        }

        /// <summary>
        /// 開啟放樣點表窗體
        /// </summary>
        public static void OpenStakePointsLib(Control boss)
        {
            ShowLibForm(2, Resources.Txt_StakePoints, boss);
        }

        /// <summary>
        /// 開啟斷面點表窗體
        /// </summary>
        public static void OpenCrossSectionPointsLib(Control boss)
        {
            ShowLibForm(3, Resources.Txt_CrossSectionPoint, boss);
        }

        /// <summary>
        /// Shows a wait cursor while the control is built and restores it before the dialog opens;
        /// an unknown id returns without showing anything. ShowDialog blocks until the frame
        /// closes, and the frame is then disposed, so each call builds a new one.
        /// </summary>
        private static void ShowLibForm(int id, string caption, Control boss)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control control = null;
            switch (id)
            {
                case 0:
                    control = new ctl_Project_StoreLib();
                    break;
                case 1:
                    control = new ctl_Project_ControlLib();
                    break;
                case 2:
                    control = new ctl_Project_StakeLib();
                    break;
                case 3:
                    control = new ctl_Project_CrossSectionTable();
                    break;
                default:
                    return;
            }
            var frmFrame = new frmFrame(control);
            frmFrame.Caption = caption;
            Cursor.Current = Cursors.Default;
            frmFrame.Boss = boss;
            frmFrame.ShowDialog();
            frmFrame.Dispose();
        }
    }
}
