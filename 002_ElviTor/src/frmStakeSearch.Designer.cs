namespace ElviTor
{
    partial class frmStakeSearch
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStakeSearch));
            QUADATIA.UI.Controls.subItem subItem1 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem2 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem3 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem4 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem5 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem6 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem7 = new QUADATIA.UI.Controls.subItem();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.listView_points = new QUADATIA.UI.Controls.CustomListView();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_name
            // 
            resources.ApplyResources(this.textBox_name, "textBox_name");
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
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
            this.btCancel.Tag = "ButtonPanelClosed";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "ButtonPanelClosed";
            this.btOK.Click += new System.EventHandler(this.btSearchOK);
            // 
            // listView_points
            // 
            resources.ApplyResources(this.listView_points, "listView_points");
            this.listView_points.GridLine = true;
            this.listView_points.IsShowScrollbar = true;
            this.listView_points.Name = "listView_points";
            this.listView_points.SelectColumnIndex = -1;
            this.listView_points.SelectRowIndex = -1;
            this.listView_points.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subItem1.Clickable = true;
            subItem1.Text = "里程";
            subItem1.Width = 60;
            subItem2.Clickable = true;
            subItem2.Text = "名称";
            subItem2.Width = 100;
            subItem3.Clickable = true;
            subItem3.Text = "东坐标";
            subItem3.Width = 100;
            subItem4.Clickable = true;
            subItem4.Text = "北坐标";
            subItem4.Width = 100;
            subItem5.Clickable = true;
            subItem5.Text = "高程";
            subItem5.Width = 60;
            subItem6.Clickable = true;
            subItem6.Text = "备注";
            subItem6.Width = 100;
            subItem7.Clickable = true;
            subItem7.Text = "已放样";
            subItem7.Width = 100;
            this.listView_points.zColItems = new QUADATIA.UI.Controls.subItem[] {
        subItem1,
        subItem2,
        subItem3,
        subItem4,
        subItem5,
        subItem6,
        subItem7};
            this.listView_points.zItems = new QUADATIA.UI.Controls.CustomListViewItem[0];
            // 
            // frmStakeSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.listView_points);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmStakeSearch";
            this.Load += new System.EventHandler(this.frmStakeSearch_Load);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
