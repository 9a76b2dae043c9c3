/*
 * Shows a list of survey points in a details list view and lets the user pick one. The point-list
 * constructor fills one row per point with name, x, y and h, then relabels the coordinate columns
 * from the survey settings. Selecting a row stores its index in SelectIndex and enables OK. OK and
 * Cancel, or Enter and Escape, only set DialogResult, so the caller reads SelectIndex once the
 * dialog has returned OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// frmPointlist的摘要说明。
    /// </summary>
    public class frmPointList : FormEx
    {
        public frmPointList()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// Rows keep the order of listPoint: inserting at position i into a list that already holds
        /// i rows is the same as appending. A null list throws when Count is read.
        /// </summary>
        public frmPointList(List<HDPoint> listPoint):this() 
        {
            for (int i = 0, count = listPoint.Count; i < count; i++)
            {
                ListViewItem item = new ListViewItem(listPoint[i].PointName);
                // The three subitems must follow the column order set in InitializeComponent
                // (name, X, Y, h) because InitiaNEZ relabels columns by position 1 to 3.
                item.SubItems.Add(listPoint[i].Xyh.x.ToString());
                item.SubItems.Add(listPoint[i].Xyh.y.ToString());
                item.SubItems.Add(listPoint[i].Xyh.h.ToString());
                this.pointlist.Items.Insert(i, item);
            }
            // This runs after InitializeComponent has created the four columns, so the indexes it
            // uses exist.
            InitiaNEZ();
            
        }
        /// <summary>
        /// This holds the index of the row last selected, counted in the order of the list passed
        /// to the constructor. It starts at 0 and is not reset when the selection is cleared.
        /// </summary>
        public int SelectIndex { get { return _selectIndex; } set { _selectIndex = value; } }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region
        /// <summary>
        /// 确认按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointList));
            this.pointlist = new System.Windows.Forms.ListView();
            this.clName = new System.Windows.Forms.ColumnHeader();
            this.clX = new System.Windows.Forms.ColumnHeader();
            this.clY = new System.Windows.Forms.ColumnHeader();
            this.clh = new System.Windows.Forms.ColumnHeader();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pointlist
            // 
            resources.ApplyResources(this.pointlist, "pointlist");
            this.pointlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clName,
            this.clX,
            this.clY,
            this.clh});
            this.pointlist.FullRowSelect = true;
            this.pointlist.Name = "pointlist";
            this.pointlist.View = System.Windows.Forms.View.Details;
            this.pointlist.SelectedIndexChanged += new System.EventHandler(this.pointlist_SelectedIndexChanged);
            // 
            // clName
            // 
            resources.ApplyResources(this.clName, "clName");
            // 
            // clX
            // 
            resources.ApplyResources(this.clX, "clX");
            // 
            // clY
            // 
            resources.ApplyResources(this.clY, "clY");
            // 
            // clh
            // 
            resources.ApplyResources(this.clh, "clh");
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "1";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonOK.ButtonBackground")));
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.FlatApperance = false;
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Tag = "1";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // frmPointList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pointlist);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPointList";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ColumnHeader clName;
        private ColumnHeader clX;
        private ColumnHeader clY;
        private ColumnHeader clh;
        private ListView pointlist;
        private Label label3;

        int _selectIndex;
        private QUADATIAButton btCancel;
        private QUADATIAButton buttonOK;
        private Label label6;

        #region 快捷键处理
        /// <summary>
        /// 注册键盘快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this.buttonOK, System.Windows.Forms.Keys.Enter, this.buttonOK_Click);                    
            this.AddKey(this.btCancel, Keys.Escape, this.btCancel_Click);
        }
        #endregion

        private void pointlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list may allow more than one selected row, but only the first selected index is
            // kept.
            int selectedCount = this.pointlist.SelectedIndices.Count;
            if (selectedCount > 0)
            {
                SelectIndex = this.pointlist.SelectedIndices[0];
                this.buttonOK.Enabled = true;
            }
            else
            {
                // With no row selected, OK is disabled but SelectIndex keeps its previous value.
                this.buttonOK.Enabled = false;
            }
            
        }

        private void InitiaNEZ()
        {
            // The same IsShowXYH flag picks the header text for all three coordinate columns.
            this.pointlist.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            this.pointlist.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            this.pointlist.Columns[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
        }
    }
}
