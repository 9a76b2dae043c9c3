namespace ElviTor
{
    partial class ctlStaticMode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStaticMode));
            this.lvFileDetail = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tbCutOff = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbFileName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbInterval = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbAntH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetting = new QUADATIA.UI.Controls.ImageButton();
            this.btnStart = new QUADATIA.UI.Controls.ImageButton();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDelete = new QUADATIA.UI.Controls.ImageButton();
            this.btnFormat = new QUADATIA.UI.Controls.ImageButton();
            this.btnRefresh = new QUADATIA.UI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lvFileDetail
            // 
            this.lvFileDetail.Columns.Add(this.columnHeader1);
            this.lvFileDetail.Columns.Add(this.columnHeader2);
            this.lvFileDetail.Columns.Add(this.columnHeader3);
            this.lvFileDetail.Columns.Add(this.columnHeader4);
            this.lvFileDetail.FullRowSelect = true;
            resources.ApplyResources(this.lvFileDetail, "lvFileDetail");
            this.lvFileDetail.Name = "lvFileDetail";
            this.lvFileDetail.View = System.Windows.Forms.View.Details;
            this.lvFileDetail.SelectedIndexChanged += new System.EventHandler(this.lvFileDetail_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // tbCutOff
            // 
            this.tbCutOff.CaptionText = "";
            this.tbCutOff.data = 5D;
            resources.ApplyResources(this.tbCutOff, "tbCutOff");
            this.tbCutOff.InputType = QUADATIA.UI.InputType.Double;
            this.tbCutOff.Max = double.MaxValue;
            this.tbCutOff.Min = -2147483648D;
            this.tbCutOff.Name = "tbCutOff";
            this.tbCutOff.Sign = true;
            // 
            // tbFileName
            // 
            this.tbFileName.CaptionText = "";
            this.tbFileName.data = 0D;
            resources.ApplyResources(this.tbFileName, "tbFileName");
            this.tbFileName.InputType = QUADATIA.UI.InputType.String;
            this.tbFileName.Max = 0D;
            this.tbFileName.Min = 0D;
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Sign = true;
            // 
            // tbInterval
            // 
            this.tbInterval.CaptionText = "";
            this.tbInterval.data = 5D;
            resources.ApplyResources(this.tbInterval, "tbInterval");
            this.tbInterval.InputType = QUADATIA.UI.InputType.Double;
            this.tbInterval.Max = double.MaxValue;
            this.tbInterval.Min = -2147483648D;
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.Sign = true;
            // 
            // tbAntH
            // 
            this.tbAntH.CaptionText = "";
            this.tbAntH.data = 0D;
            resources.ApplyResources(this.tbAntH, "tbAntH");
            this.tbAntH.InputType = QUADATIA.UI.InputType.Double;
            this.tbAntH.Max = double.MaxValue;
            this.tbAntH.Min = -2147483648D;
            this.tbAntH.Name = "tbAntH";
            this.tbAntH.Sign = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnSetting
            // 
            this.btnSetting.BorderColor = System.Drawing.Color.Black;
            this.btnSetting.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnSetting.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnSetting.ChangeCheckWhenClick = false;
            this.btnSetting.Checked = false;
            this.btnSetting.DrawFocusLine = true;
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnSetting.ImageDisabled = null;
            this.btnSetting.ImageEnabled = null;
            this.btnSetting.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSetting.IsCheckButton = false;
            this.btnSetting.MoveText = true;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSetting.Space = 2;
            this.btnSetting.TransparenceImage = false;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnStart
            // 
            this.btnStart.BorderColor = System.Drawing.Color.Black;
            this.btnStart.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnStart.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnStart.ChangeCheckWhenClick = false;
            this.btnStart.Checked = false;
            this.btnStart.DrawFocusLine = true;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnStart.ImageDisabled = null;
            this.btnStart.ImageEnabled = null;
            this.btnStart.ImageSize = new System.Drawing.Size(0, 0);
            this.btnStart.IsCheckButton = true;
            this.btnStart.MoveText = true;
            this.btnStart.Name = "btnStart";
            this.btnStart.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnStart.Space = 2;
            this.btnStart.TransparenceImage = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnDelete
            // 
            this.btnDelete.BorderColor = System.Drawing.Color.Black;
            this.btnDelete.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDelete.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnDelete.ChangeCheckWhenClick = false;
            this.btnDelete.Checked = false;
            this.btnDelete.DrawFocusLine = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDelete.ImageDisabled = null;
            this.btnDelete.ImageEnabled = null;
            this.btnDelete.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDelete.IsCheckButton = false;
            this.btnDelete.MoveText = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDelete.Space = 2;
            this.btnDelete.TransparenceImage = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFormat
            // 
            this.btnFormat.BorderColor = System.Drawing.Color.Black;
            this.btnFormat.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnFormat.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnFormat.ChangeCheckWhenClick = false;
            this.btnFormat.Checked = false;
            this.btnFormat.DrawFocusLine = true;
            resources.ApplyResources(this.btnFormat, "btnFormat");
            this.btnFormat.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnFormat.ImageDisabled = null;
            this.btnFormat.ImageEnabled = null;
            this.btnFormat.ImageSize = new System.Drawing.Size(0, 0);
            this.btnFormat.IsCheckButton = false;
            this.btnFormat.MoveText = true;
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnFormat.Space = 2;
            this.btnFormat.TransparenceImage = false;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BorderColor = System.Drawing.Color.Black;
            this.btnRefresh.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnRefresh.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnRefresh.ChangeCheckWhenClick = false;
            this.btnRefresh.Checked = false;
            this.btnRefresh.DrawFocusLine = true;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnRefresh.ImageDisabled = null;
            this.btnRefresh.ImageEnabled = null;
            this.btnRefresh.ImageSize = new System.Drawing.Size(0, 0);
            this.btnRefresh.IsCheckButton = false;
            this.btnRefresh.MoveText = true;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnRefresh.Space = 2;
            this.btnRefresh.TransparenceImage = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // ctlStaticMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.tbCutOff);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbAntH);
            this.Controls.Add(this.tbInterval);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnFormat);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lvFileDetail);
            this.Controls.Add(this.label2);
            this.Name = "ctlStaticMode";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvFileDetail;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCutOff;
        private QUADATIA.UI.Controls.QUADATIATextBox tbFileName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbInterval;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAntH;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.ImageButton btnSetting;
        private QUADATIA.UI.Controls.ImageButton btnStart;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.ImageButton btnDelete;
        private QUADATIA.UI.Controls.ImageButton btnFormat;
        private QUADATIA.UI.Controls.ImageButton btnRefresh;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
