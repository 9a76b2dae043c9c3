namespace ElviTor
{
    partial class frmAverage
    {
        /// <summary>必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>清理所有正在使用的资源。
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAverage));
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbdx = new System.Windows.Forms.Label();
            this.lbdy = new System.Windows.Forms.Label();
            this.lbdh = new System.Windows.Forms.Label();
            this.tbResultH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTimes = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbResultX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbResultY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btStart = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.checkType = new System.Windows.Forms.CheckBox();
            this.checkRMS = new System.Windows.Forms.CheckBox();
            this.checkTime = new System.Windows.Forms.CheckBox();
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
            this.panelResult = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.cbAverageMode = new System.Windows.Forms.ComboBox();
            this.lbPosType = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panelSet = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnChart = new QUADATIA.UI.Controls.ImageButton();
            this.ctlRmsChart1 = new QUADATIA.UI.Controls.ctlRmsChart();
            this.panelExChart = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnDelete = new QUADATIA.UI.Controls.ImageButton();
            this.panelResult.SuspendLayout();
            this.panelSet.SuspendLayout();
            this.panelExChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbdx
            // 
            resources.ApplyResources(this.lbdx, "lbdx");
            this.lbdx.Name = "lbdx";
            // 
            // lbdy
            // 
            resources.ApplyResources(this.lbdy, "lbdy");
            this.lbdy.Name = "lbdy";
            // 
            // lbdh
            // 
            resources.ApplyResources(this.lbdh, "lbdh");
            this.lbdh.Name = "lbdh";
            // 
            // tbResultH
            // 
            this.tbResultH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbResultH.CaptionText = "";
            this.tbResultH.data = 0D;
            resources.ApplyResources(this.tbResultH, "tbResultH");
            this.tbResultH.InputType = QUADATIA.UI.InputType.Double;
            this.tbResultH.Max = double.MaxValue;
            this.tbResultH.Min = -2147483648D;
            this.tbResultH.Name = "tbResultH";
            this.tbResultH.Sign = true;
            // 
            // tbTimes
            // 
            this.tbTimes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTimes.CaptionText = "";
            this.tbTimes.data = 0D;
            resources.ApplyResources(this.tbTimes, "tbTimes");
            this.tbTimes.InputType = QUADATIA.UI.InputType.Double;
            this.tbTimes.Max = double.MaxValue;
            this.tbTimes.Min = -2147483648D;
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.Sign = true;
            // 
            // tbResultX
            // 
            this.tbResultX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbResultX.CaptionText = "";
            this.tbResultX.data = 0D;
            resources.ApplyResources(this.tbResultX, "tbResultX");
            this.tbResultX.InputType = QUADATIA.UI.InputType.Double;
            this.tbResultX.Max = double.MaxValue;
            this.tbResultX.Min = -2147483648D;
            this.tbResultX.Name = "tbResultX";
            this.tbResultX.Sign = true;
            // 
            // tbResultY
            // 
            this.tbResultY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbResultY.CaptionText = "";
            this.tbResultY.data = 0D;
            resources.ApplyResources(this.tbResultY, "tbResultY");
            this.tbResultY.InputType = QUADATIA.UI.InputType.Double;
            this.tbResultY.Max = double.MaxValue;
            this.tbResultY.Min = -2147483648D;
            this.tbResultY.Name = "tbResultY";
            this.tbResultY.Sign = true;
            // 
            // btCancel
            // 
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
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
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
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btStart
            // 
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
            resources.ApplyResources(this.btStart, "btStart");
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
            // checkTime
            // 
            this.checkTime.Checked = true;
            this.checkTime.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkTime, "checkTime");
            this.checkTime.Name = "checkTime";
            this.checkTime.CheckStateChanged += new System.EventHandler(this.checkTime_CheckStateChanged);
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
            this.tbRMSh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSh.CaptionText = "";
            this.tbRMSh.data = 0.03D;
            resources.ApplyResources(this.tbRMSh, "tbRMSh");
            this.tbRMSh.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSh.Max = double.MaxValue;
            this.tbRMSh.Min = -2147483648D;
            this.tbRMSh.Name = "tbRMSh";
            this.tbRMSh.Sign = true;
            // 
            // tbRMSy
            // 
            this.tbRMSy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSy.CaptionText = "";
            this.tbRMSy.data = 0.02D;
            resources.ApplyResources(this.tbRMSy, "tbRMSy");
            this.tbRMSy.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSy.Max = double.MaxValue;
            this.tbRMSy.Min = -2147483648D;
            this.tbRMSy.Name = "tbRMSy";
            this.tbRMSy.Sign = true;
            // 
            // tbRMSx
            // 
            this.tbRMSx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRMSx.CaptionText = "";
            this.tbRMSx.data = 0.02D;
            resources.ApplyResources(this.tbRMSx, "tbRMSx");
            this.tbRMSx.InputType = QUADATIA.UI.InputType.Double;
            this.tbRMSx.Max = double.MaxValue;
            this.tbRMSx.Min = -2147483648D;
            this.tbRMSx.Name = "tbRMSx";
            this.tbRMSx.Sign = true;
            // 
            // listDetail
            // 
            this.listDetail.Columns.Add(this.H_Time);
            this.listDetail.Columns.Add(this.H_x);
            this.listDetail.Columns.Add(this.H_y);
            this.listDetail.Columns.Add(this.H_h);
            this.listDetail.Columns.Add(this.H_B);
            this.listDetail.Columns.Add(this.H_L);
            this.listDetail.Columns.Add(this.H_Alt);
            this.listDetail.Columns.Add(this.H_Type);
            this.listDetail.Columns.Add(this.H_Dx_Gps);
            this.listDetail.Columns.Add(this.H_Dy_Gps);
            this.listDetail.Columns.Add(this.H_Dh_Gps);
            this.listDetail.Columns.Add(this.H_Dx_Solve);
            this.listDetail.Columns.Add(this.H_Dy_Solve);
            this.listDetail.Columns.Add(this.H_Dh_Solve);
            this.listDetail.FullRowSelect = true;
            resources.ApplyResources(this.listDetail, "listDetail");
            this.listDetail.Name = "listDetail";
            this.listDetail.View = System.Windows.Forms.View.Details;
            // 
            // H_Time
            // 
            resources.ApplyResources(this.H_Time, "H_Time");
            // 
            // H_x
            // 
            resources.ApplyResources(this.H_x, "H_x");
            // 
            // H_y
            // 
            resources.ApplyResources(this.H_y, "H_y");
            // 
            // H_h
            // 
            resources.ApplyResources(this.H_h, "H_h");
            // 
            // H_B
            // 
            resources.ApplyResources(this.H_B, "H_B");
            // 
            // H_L
            // 
            resources.ApplyResources(this.H_L, "H_L");
            // 
            // H_Alt
            // 
            resources.ApplyResources(this.H_Alt, "H_Alt");
            // 
            // H_Type
            // 
            resources.ApplyResources(this.H_Type, "H_Type");
            // 
            // H_Dx_Gps
            // 
            resources.ApplyResources(this.H_Dx_Gps, "H_Dx_Gps");
            // 
            // H_Dy_Gps
            // 
            resources.ApplyResources(this.H_Dy_Gps, "H_Dy_Gps");
            // 
            // H_Dh_Gps
            // 
            resources.ApplyResources(this.H_Dh_Gps, "H_Dh_Gps");
            // 
            // H_Dx_Solve
            // 
            resources.ApplyResources(this.H_Dx_Solve, "H_Dx_Solve");
            // 
            // H_Dy_Solve
            // 
            resources.ApplyResources(this.H_Dy_Solve, "H_Dy_Solve");
            // 
            // H_Dh_Solve
            // 
            resources.ApplyResources(this.H_Dh_Solve, "H_Dh_Solve");
            // 
            // btnResult
            // 
            this.btnResult.BorderColor = System.Drawing.Color.Black;
            this.btnResult.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnResult.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnResult.ChangeCheckWhenClick = false;
            this.btnResult.Checked = true;
            this.btnResult.DrawFocusLine = false;
            resources.ApplyResources(this.btnResult, "btnResult");
            this.btnResult.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnResult.ImageDisabled = null;
            this.btnResult.ImageEnabled = null;
            this.btnResult.ImageSize = new System.Drawing.Size(0, 0);
            this.btnResult.IsCheckButton = true;
            this.btnResult.MoveText = true;
            this.btnResult.Name = "btnResult";
            this.btnResult.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnResult.Space = 2;
            this.btnResult.TransparenceImage = false;
            this.btnResult.Click += new System.EventHandler(this.btnTabLike);
            // 
            // btnSet
            // 
            this.btnSet.BorderColor = System.Drawing.Color.Black;
            this.btnSet.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnSet.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnSet.ChangeCheckWhenClick = false;
            this.btnSet.Checked = false;
            this.btnSet.DrawFocusLine = false;
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnSet.ImageDisabled = null;
            this.btnSet.ImageEnabled = null;
            this.btnSet.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSet.IsCheckButton = true;
            this.btnSet.MoveText = true;
            this.btnSet.Name = "btnSet";
            this.btnSet.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnSet.Space = 2;
            this.btnSet.TransparenceImage = false;
            this.btnSet.Click += new System.EventHandler(this.btnTabLike);
            // 
            // btnDetail
            // 
            this.btnDetail.BorderColor = System.Drawing.Color.Black;
            this.btnDetail.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDetail.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnDetail.ChangeCheckWhenClick = false;
            this.btnDetail.Checked = false;
            this.btnDetail.DrawFocusLine = false;
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDetail.ImageDisabled = null;
            this.btnDetail.ImageEnabled = null;
            this.btnDetail.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDetail.IsCheckButton = true;
            this.btnDetail.MoveText = true;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnDetail.Space = 2;
            this.btnDetail.TransparenceImage = false;
            this.btnDetail.Click += new System.EventHandler(this.btnTabLike);
            // 
            // panelResult
            // 
            this.panelResult.BoardColor = System.Drawing.Color.Black;
            this.panelResult.BoardLine = true;
            this.panelResult.Controls.Add(this.cbAverageMode);
            this.panelResult.Controls.Add(this.lbPosType);
            this.panelResult.Controls.Add(this.label4);
            this.panelResult.Controls.Add(this.lbdx);
            this.panelResult.Controls.Add(this.lbdh);
            this.panelResult.Controls.Add(this.label12);
            this.panelResult.Controls.Add(this.label1);
            this.panelResult.Controls.Add(this.tbResultY);
            this.panelResult.Controls.Add(this.tbResultH);
            this.panelResult.Controls.Add(this.label5);
            this.panelResult.Controls.Add(this.lbdy);
            this.panelResult.Controls.Add(this.tbResultX);
            resources.ApplyResources(this.panelResult, "panelResult");
            this.panelResult.Name = "panelResult";
            // 
            // cbAverageMode
            // 
            this.cbAverageMode.Items.Add(resources.GetString("cbAverageMode.Items"));
            this.cbAverageMode.Items.Add(resources.GetString("cbAverageMode.Items1"));
            this.cbAverageMode.Items.Add(resources.GetString("cbAverageMode.Items2"));
            this.cbAverageMode.Items.Add(resources.GetString("cbAverageMode.Items3"));
            resources.ApplyResources(this.cbAverageMode, "cbAverageMode");
            this.cbAverageMode.Name = "cbAverageMode";
            this.cbAverageMode.SelectedIndexChanged += new System.EventHandler(this.cbAverageMode_SelectedIndexChanged);
            // 
            // lbPosType
            // 
            resources.ApplyResources(this.lbPosType, "lbPosType");
            this.lbPosType.Name = "lbPosType";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // panelSet
            // 
            this.panelSet.BoardColor = System.Drawing.Color.Black;
            this.panelSet.BoardLine = true;
            this.panelSet.Controls.Add(this.comboType);
            this.panelSet.Controls.Add(this.checkTime);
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
            resources.ApplyResources(this.panelSet, "panelSet");
            this.panelSet.Name = "panelSet";
            // 
            // btnChart
            // 
            this.btnChart.BorderColor = System.Drawing.Color.Black;
            this.btnChart.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnChart.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnChart.ChangeCheckWhenClick = false;
            this.btnChart.Checked = false;
            this.btnChart.DrawFocusLine = false;
            resources.ApplyResources(this.btnChart, "btnChart");
            this.btnChart.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnChart.ImageDisabled = null;
            this.btnChart.ImageEnabled = null;
            this.btnChart.ImageSize = new System.Drawing.Size(0, 0);
            this.btnChart.IsCheckButton = true;
            this.btnChart.MoveText = true;
            this.btnChart.Name = "btnChart";
            this.btnChart.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnChart.Space = 2;
            this.btnChart.TransparenceImage = false;
            this.btnChart.Click += new System.EventHandler(this.btnTabLike);
            // 
            // ctlRmsChart1
            // 
            this.ctlRmsChart1.Appearance = QUADATIA.UI.Controls.ctlRmsChart.ChartType.All;
            this.ctlRmsChart1.AverageColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ctlRmsChart1, "ctlRmsChart1");
            this.ctlRmsChart1.IsXyh = true;
            this.ctlRmsChart1.ItemCountColor = System.Drawing.Color.Blue;
            this.ctlRmsChart1.Name = "ctlRmsChart1";
            this.ctlRmsChart1.PillarColor = System.Drawing.Color.LightGreen;
            // 
            // panelExChart
            // 
            this.panelExChart.BoardColor = System.Drawing.Color.Black;
            this.panelExChart.BoardLine = true;
            this.panelExChart.Controls.Add(this.ctlRmsChart1);
            resources.ApplyResources(this.panelExChart, "panelExChart");
            this.panelExChart.Name = "panelExChart";
            // 
            // btnDelete
            // 
            this.btnDelete.BorderColor = System.Drawing.Color.Black;
            this.btnDelete.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDelete.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Standard;
            this.btnDelete.ChangeCheckWhenClick = true;
            this.btnDelete.Checked = false;
            this.btnDelete.DrawFocusLine = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDelete.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnDelete.ImageDisabled")));
            this.btnDelete.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnDelete.ImageEnabled")));
            this.btnDelete.ImageSize = new System.Drawing.Size(22, 22);
            this.btnDelete.IsCheckButton = false;
            this.btnDelete.MoveText = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDelete.Space = 10;
            this.btnDelete.TransparenceImage = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmAverage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnChart);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelSet);
            this.Controls.Add(this.panelExChart);
            this.Controls.Add(this.listDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmAverage";
            this.panelResult.ResumeLayout(false);
            this.panelSet.ResumeLayout(false);
            this.panelExChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbdx;
        private System.Windows.Forms.Label lbdy;
        private System.Windows.Forms.Label lbdh;
        private QUADATIA.UI.Controls.QUADATIATextBox tbResultH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbTimes;
        private QUADATIA.UI.Controls.QUADATIATextBox tbResultX;
        private QUADATIA.UI.Controls.QUADATIATextBox tbResultY;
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
        private System.Windows.Forms.CheckBox checkTime;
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
        private QUADATIA.UI.Controls.PanelEx panelResult;
        private QUADATIA.UI.Controls.PanelEx panelSet;
        private System.Windows.Forms.Label lbPosType;
        private QUADATIA.UI.Controls.ImageButton btnChart;
        private QUADATIA.UI.Controls.ctlRmsChart ctlRmsChart1;
        private QUADATIA.UI.Controls.PanelEx panelExChart;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbAverageMode;
        private QUADATIA.UI.Controls.ImageButton btnDelete;
        private System.Windows.Forms.ColumnHeader H_Dx_Gps;
        private System.Windows.Forms.ColumnHeader H_Dy_Gps;
        private System.Windows.Forms.ColumnHeader H_Dh_Gps;
        private System.Windows.Forms.ColumnHeader H_Dx_Solve;
        private System.Windows.Forms.ColumnHeader H_Dy_Solve;
        private System.Windows.Forms.ColumnHeader H_Dh_Solve;
    }
}
