namespace ElviTor
{
    partial class frmAverage2
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAverage2));
            this.tbTimes = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btStart = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.checkType = new System.Windows.Forms.CheckBox();
            this.checkRMS = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbRMSh = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbRMSy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbRMSx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.listDetail = new System.Windows.Forms.ListView();
            this.H_Time = new System.Windows.Forms.ColumnHeader();
            this.H_x = new System.Windows.Forms.ColumnHeader();
            this.H_y = new System.Windows.Forms.ColumnHeader();
            this.H_h = new System.Windows.Forms.ColumnHeader();
            this.H_B = new System.Windows.Forms.ColumnHeader();
            this.H_L = new System.Windows.Forms.ColumnHeader();
            this.H_Alt = new System.Windows.Forms.ColumnHeader();
            this.H_Type = new System.Windows.Forms.ColumnHeader();
            this.H_Dx_Gps = new System.Windows.Forms.ColumnHeader();
            this.H_Dy_Gps = new System.Windows.Forms.ColumnHeader();
            this.H_Dh_Gps = new System.Windows.Forms.ColumnHeader();
            this.H_Dx_Solve = new System.Windows.Forms.ColumnHeader();
            this.H_Dy_Solve = new System.Windows.Forms.ColumnHeader();
            this.H_Dh_Solve = new System.Windows.Forms.ColumnHeader();
            this.btnResult = new QUADATIA.UI.Controls.ImageButton();
            this.btnSet = new QUADATIA.UI.Controls.ImageButton();
            this.btnDetail = new QUADATIA.UI.Controls.ImageButton();
            this.lvResult = new System.Windows.Forms.ListView();
            this.c0 = new System.Windows.Forms.ColumnHeader();
            this.PtName = new System.Windows.Forms.ColumnHeader();
            this.B = new System.Windows.Forms.ColumnHeader();
            this.L = new System.Windows.Forms.ColumnHeader();
            this.GPSH = new System.Windows.Forms.ColumnHeader();
            this.x = new System.Windows.Forms.ColumnHeader();
            this.y = new System.Windows.Forms.ColumnHeader();
            this.loch = new System.Windows.Forms.ColumnHeader();
            this.postype = new System.Windows.Forms.ColumnHeader();
            this.dx = new System.Windows.Forms.ColumnHeader();
            this.dy = new System.Windows.Forms.ColumnHeader();
            this.dh = new System.Windows.Forms.ColumnHeader();
            this.panelSet = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.tbSFName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tbTotalTime = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPointName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labPointName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.ctlRmsChart1 = new QUADATIA.UI.Controls.ctlRmsChart();
            this.btnChart = new QUADATIA.UI.Controls.ImageButton();
            this.panelExChart = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.CheckTimer = new System.Windows.Forms.Timer();
            this.panelSet.SuspendLayout();
            this.panelExChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbTimes
            // 
            resources.ApplyResources(this.tbTimes, "tbTimes");
            this.tbTimes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTimes.CaptionText = "";
            this.tbTimes.data = 0D;
            this.tbTimes.InputType = QUADATIA.UI.InputType.Double;
            this.tbTimes.Max = double.MaxValue;
            this.tbTimes.Min = -2147483648D;
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.Sign = true;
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
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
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
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btStart
            // 
            resources.ApplyResources(this.btStart, "btStart");
            this.btStart.AsSwitch = false;
            this.btStart.ButtonBackground = null;
            this.btStart.ButtonBorder = true;
            this.btStart.ButtonBorderColor = System.Drawing.Color.White;
            this.btStart.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btStart.ButtonBorderWidth = 1;
            this.btStart.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btStart.ButtonTransparanceBackground = true;
            this.btStart.Checked = false;
            this.btStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btStart.FlatApperance = false;
            this.btStart.ForeColor = System.Drawing.Color.Black;
            this.btStart.Name = "btStart";
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboType
            // 
            resources.ApplyResources(this.comboType, "comboType");
            this.comboType.Name = "comboType";
            // 
            // checkType
            // 
            resources.ApplyResources(this.checkType, "checkType");
            this.checkType.Name = "checkType";
            this.checkType.CheckStateChanged += new System.EventHandler(this.checkType_CheckStateChanged);
            // 
            // checkRMS
            // 
            resources.ApplyResources(this.checkRMS, "checkRMS");
            this.checkRMS.Name = "checkRMS";
            this.checkRMS.CheckStateChanged += new System.EventHandler(this.checkRMS_CheckStateChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbRMSh
            // 
            resources.ApplyResources(this.tbRMSh, "tbRMSh");
            this.tbRMSh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSh.CaptionText = "";
            this.tbRMSh.data = 0.03D;
            this.tbRMSh.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSh.Max = double.MaxValue;
            this.tbRMSh.Min = -2147483648D;
            this.tbRMSh.Name = "tbRMSh";
            this.tbRMSh.Sign = true;
            // 
            // tbRMSy
            // 
            resources.ApplyResources(this.tbRMSy, "tbRMSy");
            this.tbRMSy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSy.CaptionText = "";
            this.tbRMSy.data = 0.02D;
            this.tbRMSy.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSy.Max = double.MaxValue;
            this.tbRMSy.Min = -2147483648D;
            this.tbRMSy.Name = "tbRMSy";
            this.tbRMSy.Sign = true;
            // 
            // tbRMSx
            // 
            resources.ApplyResources(this.tbRMSx, "tbRMSx");
            this.tbRMSx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSx.CaptionText = "";
            this.tbRMSx.data = 0.02D;
            this.tbRMSx.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSx.Max = double.MaxValue;
            this.tbRMSx.Min = -2147483648D;
            this.tbRMSx.Name = "tbRMSx";
            this.tbRMSx.Sign = true;
            // 
            // listDetail
            // 
            resources.ApplyResources(this.listDetail, "listDetail");
            this.listDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.H_Time,
            this.H_x,
            this.H_y,
            this.H_h,
            this.H_B,
            this.H_L,
            this.H_Alt,
            this.H_Type,
            this.H_Dx_Gps,
            this.H_Dy_Gps,
            this.H_Dh_Gps,
            this.H_Dx_Solve,
            this.H_Dy_Solve,
            this.H_Dh_Solve});
            this.listDetail.FullRowSelect = true;
            this.listDetail.Name = "listDetail";
            this.listDetail.View = System.Windows.Forms.View.Details;
            // 
            // listDetail columns
            // 
            resources.ApplyResources(this.H_Time, "H_Time");
            resources.ApplyResources(this.H_x, "H_x");
            resources.ApplyResources(this.H_y, "H_y");
            resources.ApplyResources(this.H_h, "H_h");
            resources.ApplyResources(this.H_B, "H_B");
            resources.ApplyResources(this.H_L, "H_L");
            resources.ApplyResources(this.H_Alt, "H_Alt");
            resources.ApplyResources(this.H_Type, "H_Type");
            resources.ApplyResources(this.H_Dx_Gps, "H_Dx_Gps");
            resources.ApplyResources(this.H_Dy_Gps, "H_Dy_Gps");
            resources.ApplyResources(this.H_Dh_Gps, "H_Dh_Gps");
            resources.ApplyResources(this.H_Dx_Solve, "H_Dx_Solve");
            resources.ApplyResources(this.H_Dy_Solve, "H_Dy_Solve");
            resources.ApplyResources(this.H_Dh_Solve, "H_Dh_Solve");
            // 
            // btnResult
            // 
            resources.ApplyResources(this.btnResult, "btnResult");
            this.btnResult.BorderColor = System.Drawing.Color.Black;
            this.btnResult.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnResult.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnResult.ChangeCheckWhenClick = false;
            this.btnResult.Checked = true;
            this.btnResult.DrawFocusLine = false;
            this.btnResult.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnResult.ImageDisabled = null;
            this.btnResult.ImageEnabled = null;
            this.btnResult.ImageSize = new System.Drawing.Size(0, 0);
            this.btnResult.IsCheckButton = true;
            this.btnResult.MoveText = true;
            this.btnResult.Name = "btnResult";
            this.btnResult.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnResult.Space = 2;
            this.btnResult.TransparenceImage = false;
            this.btnResult.Click += new System.EventHandler(this.btnTabLike);
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.BorderColor = System.Drawing.Color.Black;
            this.btnSet.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnSet.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnSet.ChangeCheckWhenClick = false;
            this.btnSet.Checked = false;
            this.btnSet.DrawFocusLine = false;
            this.btnSet.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnSet.ImageDisabled = null;
            this.btnSet.ImageEnabled = null;
            this.btnSet.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSet.IsCheckButton = true;
            this.btnSet.MoveText = true;
            this.btnSet.Name = "btnSet";
            this.btnSet.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnSet.Space = 2;
            this.btnSet.TransparenceImage = false;
            this.btnSet.Click += new System.EventHandler(this.btnTabLike);
            // 
            // btnDetail
            // 
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.BorderColor = System.Drawing.Color.Black;
            this.btnDetail.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDetail.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnDetail.ChangeCheckWhenClick = false;
            this.btnDetail.Checked = false;
            this.btnDetail.DrawFocusLine = false;
            this.btnDetail.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnDetail.ImageDisabled = null;
            this.btnDetail.ImageEnabled = null;
            this.btnDetail.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDetail.IsCheckButton = true;
            this.btnDetail.MoveText = true;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnDetail.Space = 2;
            this.btnDetail.TransparenceImage = false;
            this.btnDetail.Click += new System.EventHandler(this.btnTabLike);
            // 
            // lvResult
            // 
            resources.ApplyResources(this.lvResult, "lvResult");
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.c0,
            this.PtName,
            this.B,
            this.L,
            this.GPSH,
            this.x,
            this.y,
            this.loch,
            this.postype,
            this.dx,
            this.dy,
            this.dh});
            this.lvResult.FullRowSelect = true;
            this.lvResult.Name = "lvResult";
            this.lvResult.View = System.Windows.Forms.View.Details;
            // 
            // lvResult columns
            // 
            resources.ApplyResources(this.c0, "c0");
            resources.ApplyResources(this.PtName, "PtName");
            resources.ApplyResources(this.B, "B");
            resources.ApplyResources(this.L, "L");
            resources.ApplyResources(this.GPSH, "GPSH");
            resources.ApplyResources(this.x, "x");
            resources.ApplyResources(this.y, "y");
            resources.ApplyResources(this.loch, "loch");
            resources.ApplyResources(this.postype, "postype");
            resources.ApplyResources(this.dx, "dx");
            resources.ApplyResources(this.dy, "dy");
            resources.ApplyResources(this.dh, "dh");
            // 
            // panelSet
            // 
            resources.ApplyResources(this.panelSet, "panelSet");
            this.panelSet.BoardColor = System.Drawing.Color.Black;
            this.panelSet.BoardLine = true;
            this.panelSet.Controls.Add(this.tbSFName);
            this.panelSet.Controls.Add(this.label15);
            this.panelSet.Controls.Add(this.label17);
            this.panelSet.Controls.Add(this.label14);
            this.panelSet.Controls.Add(this.tbTotalTime);
            this.panelSet.Controls.Add(this.label13);
            this.panelSet.Controls.Add(this.tbPointName);
            this.panelSet.Controls.Add(this.labPointName);
            this.panelSet.Controls.Add(this.comboType);
            this.panelSet.Controls.Add(this.checkType);
            this.panelSet.Controls.Add(this.tbTimes);
            this.panelSet.Controls.Add(this.checkRMS);
            this.panelSet.Controls.Add(this.tbRMSx);
            this.panelSet.Controls.Add(this.tbRMSy);
            this.panelSet.Controls.Add(this.label11);
            this.panelSet.Controls.Add(this.tbRMSh);
            this.panelSet.Controls.Add(this.label10);
            this.panelSet.Controls.Add(this.label3);
            this.panelSet.Controls.Add(this.label9);
            this.panelSet.Controls.Add(this.label6);
            this.panelSet.Controls.Add(this.label7);
            this.panelSet.Controls.Add(this.label16);
            this.panelSet.Name = "panelSet";
            // 
            // tbSFName
            // 
            resources.ApplyResources(this.tbSFName, "tbSFName");
            this.tbSFName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSFName.CaptionText = "";
            this.tbSFName.data = 0D;
            this.tbSFName.InputType = QUADATIA.UI.InputType.String;
            this.tbSFName.Max = 0D;
            this.tbSFName.Min = 0D;
            this.tbSFName.Name = "tbSFName";
            this.tbSFName.Sign = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbTotalTime
            // 
            resources.ApplyResources(this.tbTotalTime, "tbTotalTime");
            this.tbTotalTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTotalTime.CaptionText = "";
            this.tbTotalTime.data = 0D;
            this.tbTotalTime.InputType = QUADATIA.UI.InputType.Double;
            this.tbTotalTime.Max = double.MaxValue;
            this.tbTotalTime.Min = -2147483648D;
            this.tbTotalTime.Name = "tbTotalTime";
            this.tbTotalTime.Sign = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbPointName
            // 
            resources.ApplyResources(this.tbPointName, "tbPointName");
            this.tbPointName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointName.CaptionText = "";
            this.tbPointName.data = 0D;
            this.tbPointName.InputType = QUADATIA.UI.InputType.String;
            this.tbPointName.Max = 0D;
            this.tbPointName.Min = 0D;
            this.tbPointName.Name = "tbPointName";
            this.tbPointName.Sign = true;
            // 
            // labPointName
            // 
            resources.ApplyResources(this.labPointName, "labPointName");
            this.labPointName.Name = "labPointName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // ctlRmsChart1
            // 
            resources.ApplyResources(this.ctlRmsChart1, "ctlRmsChart1");
            this.ctlRmsChart1.Appearance = QUADATIA.UI.Controls.ctlRmsChart.ChartType.Pillar;
            this.ctlRmsChart1.AverageColor = System.Drawing.Color.Black;
            this.ctlRmsChart1.IsXyh = true;
            this.ctlRmsChart1.ItemCountColor = System.Drawing.Color.Blue;
            this.ctlRmsChart1.Name = "ctlRmsChart1";
            this.ctlRmsChart1.PillarColor = System.Drawing.Color.LightGreen;
            // 
            // btnChart
            // 
            resources.ApplyResources(this.btnChart, "btnChart");
            this.btnChart.BorderColor = System.Drawing.Color.Black;
            this.btnChart.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnChart.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnChart.ChangeCheckWhenClick = false;
            this.btnChart.Checked = false;
            this.btnChart.DrawFocusLine = false;
            this.btnChart.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnChart.ImageDisabled = null;
            this.btnChart.ImageEnabled = null;
            this.btnChart.ImageSize = new System.Drawing.Size(0, 0);
            this.btnChart.IsCheckButton = true;
            this.btnChart.MoveText = true;
            this.btnChart.Name = "btnChart";
            this.btnChart.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnChart.Space = 2;
            this.btnChart.TransparenceImage = false;
            this.btnChart.Click += new System.EventHandler(this.btnTabLike);
            // 
            // panelExChart
            // 
            resources.ApplyResources(this.panelExChart, "panelExChart");
            this.panelExChart.BoardColor = System.Drawing.Color.Black;
            this.panelExChart.BoardLine = true;
            this.panelExChart.Controls.Add(this.ctlRmsChart1);
            this.panelExChart.Name = "panelExChart";
            // 
            // CheckTimer
            // 
            this.CheckTimer.Interval = 30500;
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimeUp);
            // 
            // frmAverage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.panelExChart);
            this.Controls.Add(this.panelSet);
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.btnChart);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.listDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmAverage2";
            this.panelSet.ResumeLayout(false);
            this.panelExChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private QUADATIA.UI.Controls.QUADATIATextBox tbTimes;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private QUADATIA.UI.Controls.QUADATIAButton btStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListView listDetail;
        private System.Windows.Forms.ColumnHeader H_Time;
        private System.Windows.Forms.ColumnHeader H_x;
        private System.Windows.Forms.ColumnHeader H_y;
        private System.Windows.Forms.ColumnHeader H_h;
        private QUADATIA.UI.Controls.QUADATIATextBox tbRMSx;
        private System.Windows.Forms.ColumnHeader H_B;
        private System.Windows.Forms.ColumnHeader H_L;
        private System.Windows.Forms.ColumnHeader H_Alt;
        private System.Windows.Forms.CheckBox checkRMS;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.QUADATIATextBox tbRMSh;
        private QUADATIA.UI.Controls.QUADATIATextBox tbRMSy;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.CheckBox checkType;
        private System.Windows.Forms.ColumnHeader H_Type;
        private QUADATIA.UI.Controls.ImageButton btnResult;
        private QUADATIA.UI.Controls.ImageButton btnSet;
        private QUADATIA.UI.Controls.ImageButton btnDetail;
        private QUADATIA.UI.Controls.PanelEx panelSet;
        private QUADATIA.UI.Controls.ImageButton btnChart;
        private QUADATIA.UI.Controls.ctlRmsChart ctlRmsChart1;
        private QUADATIA.UI.Controls.PanelEx panelExChart;
        private System.Windows.Forms.ColumnHeader H_Dx_Gps;
        private System.Windows.Forms.ColumnHeader H_Dy_Gps;
        private System.Windows.Forms.ColumnHeader H_Dh_Gps;
        private System.Windows.Forms.ColumnHeader H_Dx_Solve;
        private System.Windows.Forms.ColumnHeader H_Dy_Solve;
        private System.Windows.Forms.ColumnHeader H_Dh_Solve;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private QUADATIA.UI.Controls.QUADATIATextBox tbTotalTime;
        private System.Windows.Forms.Label label13;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPointName;
        private System.Windows.Forms.Label labPointName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbSFName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListView lvResult;
        private System.Windows.Forms.ColumnHeader c0;
        private System.Windows.Forms.ColumnHeader PtName;
        private System.Windows.Forms.ColumnHeader B;
        private System.Windows.Forms.ColumnHeader L;
        private System.Windows.Forms.ColumnHeader GPSH;
        private System.Windows.Forms.ColumnHeader x;
        private System.Windows.Forms.ColumnHeader y;
        private System.Windows.Forms.ColumnHeader loch;
        private System.Windows.Forms.ColumnHeader postype;
        private System.Windows.Forms.ColumnHeader dx;
        private System.Windows.Forms.ColumnHeader dy;
        private System.Windows.Forms.ColumnHeader dh;
        private System.Windows.Forms.Timer CheckTimer;
    }
}
