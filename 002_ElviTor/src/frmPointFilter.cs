/*
 * A modal dialog that filters a caller-supplied point list in place. It keeps only the points that
 * pass every checked condition: a case-insensitive substring match on the point name, plus lower
 * and upper bounds on each of the three coordinates. The caller hands the list to the constructor
 * and may seed fc and fs. Initialize copies those arrays into the seven checkbox and textbox
 * pairs, and OK writes the final state back so a later dialog can start from it. Both arrays share
 * one index order: name, X lower, X upper, Y lower, Y upper, H lower, H upper.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 点筛选
    /// </summary>
    public partial class frmPointFilter : FormEx
    {
        /// <summary>
        /// Holds the caller's own list reference, so the points removed on OK are gone from the
        /// caller's list too.
        /// </summary>
        private IList listPoint;

        // Arrary of condition
        public bool[] fc = new bool[7];

        // The string of every condition value
        public string[] fs = new string[7];

        public frmPointFilter(IList filterPointList)
        {
            InitializeComponent();
            listPoint = filterPointList;

            //指定点名文本框标题
            this.txbName.CaptionText = Properties.Resources.TXT_POINTFILTER_NAME;
        }

        /// <summary>
        /// 重载初始化
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            //指定多选框数组
            CheckBox[] chkCondi = new CheckBox[] {checkBoxName ,checkBoxXBigger, checkBoxXSmaller, checkBoxYBigger, checkBoxYSmaller, checkBoxHBigger, checkBoxHSmaller };

            //指定文本框数组
            QUADATIATextBox[] txtCondi = new QUADATIATextBox[] {txbName,txbXBigger, txbXSmaller, txbYBigger, txbYSmaller, txbHBigger, txbHSmaller };

            //根据筛选条件初始化控件
            for (int i = 0; i < chkCondi.Length; i++)
            {
                // Index i must refer to the same condition in fc, fs and both control arrays. Each
                // textbox is enabled exactly when its checkbox is checked, the same rule the
                // CheckStateChanged handlers keep.
                chkCondi[i].Checked = txtCondi[i].Enabled = fc[i];
                // Unless the caller or an earlier OK has filled them, the fs entries are still
                // null here.
                txtCondi[i].Text = fs[i];
            }
            
            //初始化N E Z
            InitiaNEZ();
        }

        /// <summary>
        /// 重载注册键盘对应事件
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Enter and Escape run the same handlers as clicking OK or Cancel.
            this.AddKey(this.btOK, Keys.Enter, btnOK_Click);
            this.AddKey(this.btnCancel, Keys.Escape, btnCancel_Click);
        }

        /// <summary>
        /// “高程小于”选中后文本框可用
        /// </summary>
        private void checkBoxHSmaller_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbHSmaller.Enabled = checkBoxHSmaller.Checked;
        }

        /// <summary>
        /// “高程大于”选中后文本框可用
        /// </summary>
        private void checkBoxHBigger_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbHBigger.Enabled = checkBoxHBigger.Checked;
        }

        /// <summary>
        /// “E小于”选中后文本框可用
        /// </summary>
        private void checkBoxYSmaller_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbYSmaller.Enabled = checkBoxYSmaller.Checked;
        }

        /// <summary>
        /// “E大于”选中后文本框可用
        /// </summary>
        private void checkBoxYBigger_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbYBigger.Enabled = checkBoxYBigger.Checked;
        }

        /// <summary>
        /// “N小于”选中后文本框可用
        /// </summary>
        private void checkBoxXSmaller_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbXSmaller.Enabled = checkBoxXSmaller.Checked;
        }

        /// <summary>
        /// “N大于”选中后文本框可用
        /// </summary>
        private void checkBoxXBigger_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbXBigger.Enabled = checkBoxXBigger.Checked;
        }

        /// <summary>
        /// “点名”选中后文本框可用
        /// </summary>
        private void checkBoxName_CheckStateChanged(object sender, EventArgs e)
        {
            this.txbName.Enabled = checkBoxName.Checked;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // i advances only when a point is kept, because Remove shifts the later items down
            // into slot i. For [A, B, C] with A rejected, B moves to index 0 and is tested next
            // with i still 0. Bounds are inclusive: with X lower set to 10, a point with x = 10 is
            // kept and one with x = 9.9 is removed. The else-if chain stops at the first condition
            // a point fails.
            for (int i = 0; i < listPoint.Count; )
            {
                HDPoint pt = listPoint[i] as HDPoint;
                if (this.checkBoxXBigger.Checked && pt.Xyh.x < this.txbXBigger.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxXSmaller.Checked && pt.Xyh.x > this.txbXSmaller.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxYBigger.Checked && pt.Xyh.y < this.txbYBigger.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxYSmaller.Checked && pt.Xyh.y > this.txbYSmaller.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxHBigger.Checked && pt.Xyh.h < this.txbHBigger.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxHSmaller.Checked && pt.Xyh.h > this.txbHSmaller.data)
                {
                    listPoint.Remove(pt);
                }
                else if (this.checkBoxName.Checked && pt.PointName.IndexOf(this.txbName.Text,StringComparison.OrdinalIgnoreCase) == -1)
                {
                    listPoint.Remove(pt);
                }
                else
                {
                    i++;
                }
            }

            //指定多选框数组
            CheckBox[] chkCondi = new CheckBox[] { checkBoxName, checkBoxXBigger, checkBoxXSmaller, checkBoxYBigger, checkBoxYSmaller, checkBoxHBigger, checkBoxHSmaller };

            //指定文本框数组
            QUADATIATextBox[] txtCondi = new QUADATIATextBox[] { txbName, txbXBigger, txbXSmaller, txbYBigger, txbYSmaller, txbHBigger, txbHSmaller };

            //指定过滤条件数组
            for (int i = 0; i < chkCondi.Length; i++)
            {
                // The conditions are saved only on OK. Cancel leaves fc and fs as they were, so
                // the caller can tell which settings were applied.
                fc[i] = chkCondi[i].Checked;
                fs[i] = txtCondi[i].Text;
            }

            // Setting DialogResult on a form shown modally closes it with OK.
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching the list or the condition arrays.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 初始化N E Z
        /// </summary>
        private void InitiaNEZ()
        {
            // Only the label prefixes change here; the filter compares Xyh.x, Xyh.y and Xyh.h
            // either way. N labels the x component and E the y component.
            if (Document.SurveySet.IsShowXYH)
            {
                this.checkBoxXBigger.Text = "N " + Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxXSmaller.Text = "N " + Properties.Resources.TXT_POINTFILTER_SMALLER;
                this.checkBoxYBigger.Text = "E " + Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxYSmaller.Text = "E " + Properties.Resources.TXT_POINTFILTER_SMALLER;
                this.checkBoxHBigger.Text = "Z " + Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxHSmaller.Text = "Z " + Properties.Resources.TXT_POINTFILTER_SMALLER; ;
            }
            else
            {
                this.checkBoxXBigger.Text =  "X "+Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxXSmaller.Text = "X " + Properties.Resources.TXT_POINTFILTER_SMALLER;
                this.checkBoxYBigger.Text = "Y " + Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxYSmaller.Text = "Y " + Properties.Resources.TXT_POINTFILTER_SMALLER;
                this.checkBoxHBigger.Text = "H " + Properties.Resources.TXT_POINTFILTER_BIGGER;
                this.checkBoxHSmaller.Text = "H " + Properties.Resources.TXT_POINTFILTER_SMALLER; ;
            }
        }
    }
}
