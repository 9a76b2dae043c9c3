/*
 * Lets the user pick a stake point from the project's stake list whose name contains the text
 * passed to ShowDialog, ignoring case, and shows the matches in a seven-column list. On Load,
 * Search copies and filters the project list into libary, and ShowPoint fills one list row per
 * libary entry, in the same order. Because the rows line up, OK can read the selected row's name
 * and coordinates back from the list and map the row to its position in the full project list. The
 * form is a lazily created single instance, and its results are left in public fields for the
 * caller to read after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Data;

namespace ElviTor
{
    public partial class frmStakeSearch : FormEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private TextBox textBox_name;
        private Label label5;
        private Label label6;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private CustomListView listView_points;
        /// <summary>
        /// Filled by OK from the list text, which ShowPoint formats with four decimals, so these
        /// hold rounded values such as 12.3456 rather than the stored doubles.
        /// </summary>
        public double SearchResult_X;
        public double SearchResult_Y;
        public double SearchResult_H;
        #region 成员变量

        /// <summary>
        /// Created on the first read of Instance and reused for every later call.
        /// </summary>
        private static frmStakeSearch s_Instance = null;
        public string pointName = string.Empty;
        /// <summary>
        /// Position of the chosen point in Document.ProjectData.ListStake; it stays -1 until an OK
        /// succeeds.
        /// </summary>
        public int selectIndex = -1;
        List<StakePoint> libary = new List<StakePoint>();

        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmStakeSearch()
        {
            InitializeComponent();
            InitiaNEZ();
            KeepWhenClosing = true;
            // The designer attaches no Click handler to btCancel; the Escape key reaches
            // btSearchCancl through RegistAccelerator.
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion


        #region 属性

        /// <summary>
        /// 获取工作窗口单实例
        /// </summary>
        public static frmStakeSearch Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmStakeSearch();
                }
                return s_Instance;
            }
        }


        #endregion


        #region 方法

        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="boss"></param>
        public DialogResult ShowDialog(Control boss, string name)
        {
            // The name box is read-only, and its text is the search key that Search filters by
            // when Load runs.
            this.textBox_name.Text = name;
            this.Boss = boss;
            return base.ShowDialog();
        }

        /// <summary>
        /// 查找
        /// </summary>
        private void Search()
        {
            try
            {
                libary.Clear();
                this.libary.AddRange(Document.ProjectData.ListStake);
                for (int i = 0; i < libary.Count; i++)
                {
                    // An empty search text matches every point, because IndexOf of an empty string
                    // returns 0.
                    if (libary[i].PointName.IndexOf(this.textBox_name.Text, StringComparison.OrdinalIgnoreCase) == -1)
                    {
                        this.libary.RemoveAt(i);
                        // Steps back so the element shifted into slot i is tested next; for names
                        // A1, B2, A3 and the text "A", B2 is removed and A3 moves to index 1,
                        // which is then checked.
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves libary only partly filtered, and ShowPoint still lists
                // whatever remains.
                MessageBox.Show("桩号查询算法出现故障：" + ex.Message);
            }
        }

        /// <summary>
        /// 显示查询点位数据
        /// </summary>
        private void ShowPoint()
        {
            try
            {
                this.listView_points.ItemsClear();
                for (int i = 0; i < libary.Count; i++)
                {
                    CustomListViewItem item = new CustomListViewItem();
                    // The subitems are added in a fixed order: name at index 0, X, Y and H at 1 to
                    // 3, and the staked flag at 6. btSearchOK reads the cells back by these same
                    // indices.
                    item.SubItems.Add(new Item(this.libary[i].PointName));
                    item.SubItems.Add(new Item(this.libary[i].Xyh.x.ToString("0.0000")));
                    item.SubItems.Add(new Item(this.libary[i].Xyh.y.ToString("0.0000")));
                    item.SubItems.Add(new Item(this.libary[i].Xyh.h.ToString("0.0000")));
                    item.SubItems.Add(new Item(libary[i].Milestone.ToString()));
                    item.SubItems.Add(new Item(libary[i].TagString));
                    if (libary[i].IsStaked)
                    {
                        item.SubItems.Add(new Item(Properties.Resources.Msg_Yes));
                    }
                    else
                    {
                        item.SubItems.Add(new Item(Properties.Resources.Msg_No));
                    }

                    this.listView_points.Add(item);
                }
                // The first row is selected only when there are matches, so an empty list keeps
                // SelectRowIndex at -1.
                if (this.libary.Count != 0)
                {
                    this.listView_points.Focus();
                    this.listView_points.SelectRowIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("桩号显示出现故障：" + ex.Message);
            }
        }

        /// <summary>
        /// 查询确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearchOK(object sender, EventArgs e)
        {
            try
            {
                // With no rows at all, the dialog ends as Cancel; a missing selection instead
                // keeps the dialog open.
                if (listView_points.LvItemCount == 0)
                {
                    MessageBox.Show("无桩号！");
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                    return;
                }
                if (listView_points.SelectRowIndex == -1)
                {
                    MessageBox.Show("无选择项！");
                    return;
                }
                // Compares the cell text with the same resource string that ShowPoint wrote for
                // staked points; answering No keeps the dialog open.
                if (listView_points[listView_points.SelectRowIndex, 6] == Properties.Resources.Msg_Yes)
                {
                    if (MessageBox.Show(Properties.Resources.Msg_StakedThisPoint,
                        Properties.Resources.Msg_Title_Warning,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }

                pointName = listView_points[listView_points.SelectRowIndex, 0];
                SearchResult_X = Convert.ToDouble(listView_points[listView_points.SelectRowIndex, 1]);
                SearchResult_Y = Convert.ToDouble(listView_points[listView_points.SelectRowIndex, 2]);
                SearchResult_H = Convert.ToDouble(listView_points[listView_points.SelectRowIndex, 3]);
                // Row numbers match libary indices because ShowPoint adds rows in libary order, so
                // this looks up the same entry in the full list; IndexOf gives -1 if it is not
                // found there.
                selectIndex = Document.ProjectData.ListStake.IndexOf(libary[listView_points.SelectRowIndex]);

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("桩号查询确定按钮算法出现故障：" + ex.Message);
            }
        }

        /// <summary>
        /// 查询取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearchCancl(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

        private void frmStakeSearch_Load(object sender, EventArgs e)
        {
            Search();
            ShowPoint();
        }


        private void InitiaNEZ()
        {
            // Renames only the three coordinate headers, choosing labels from the XYH display
            // setting; the other headers keep their designer text.
            listView_points.zColItems[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listView_points.zColItems[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            listView_points.zColItems[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
            listView_points.OnTitleChanged();
        }

        protected override void RegistAccelerator()
        {
            // Enter runs the same checks as clicking OK, while Escape only sets DialogResult to
            // Cancel.
            this.AddKey(btOK, Keys.Enter, btSearchOK);
            this.AddKey(btCancel, Keys.Escape, btSearchCancl);
        }


    }
}
