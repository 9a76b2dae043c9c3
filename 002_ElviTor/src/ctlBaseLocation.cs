/*
 * Edits the base station position as either geodetic B/L/H or grid coordinates, keeps both forms
 * in the public fields blh84 and xyh, and on release writes the result into the project,
 * environment and GPS settings. Initialize shows the stored blh84 without converting it. The radio
 * buttons then call UpdateUI, which converts the text box values into the other form before
 * showing that form. A point can come from averaging live GPS positions, from a point list, or
 * from typing. After averaging, the height box follows later antenna height edits. GetViewData,
 * run by Release, reads the boxes back and stores the base position with the antenna height added.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
using QUADATIA.CoordLib;

namespace ElviTor
{
    public class ctlBaseLocation : UserControlEx,IGetViewData
    {
        private QUADATIA.UI.Controls.QUADATIATextBox tbB;
        private QUADATIA.UI.Controls.QUADATIATextBox tbL;
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbName;
        private Label label1;
        private Label lb1;
        private Label lb2;
        private Label lb3;
        private ImageButton btnSole3;
        /// <summary>
        /// Current position as B/L/H. It is kept in step with xyh by UpdateUI, btnList_Click and
        /// GetViewData, and ends up as the base position.
        /// </summary>
        public QUADATIA.Data.BLH blh84=new QUADATIA.Data.BLH();
        public QUADATIA.Data.XYH xyh=new QUADATIA.Data.XYH();
        /// <summary>
        /// True while tbB/tbL/tbH show blh84 and false while they show xyh. UpdateUI and
        /// GetViewData use it to decide which form to read back and whether to convert.
        /// </summary>
        private bool isBLH=true;
        private RadioButton rbBLH;
        private RadioButton rbXYH;
        private QUADATIATextBox tbAntH;
        private ImageButton btnAverage;
        private ImageButton btnList;
        private ImageButton btnSetAntDetail;
        private Label label5;
        private Label label6;
        private Button btnFixNone;
        /// <summary>
        /// Antenna height that was already applied to tbH. The next antenna change shifts tbH by
        /// the difference from this value. It is zero when no averaged height is linked.
        /// </summary>
        private double oldAntH;
        /// <summary>
        /// Set only after a successful average. It is cleared by any tbH edit that runs
        /// tbH_TextChanged.
        /// </summary>
        private bool isAverage;

        public ctlBaseLocation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控件的初始化，必须重写
        /// </summary>
        protected override void Initialize()
        {
            // FixNone is enabled only with a connected receiver using a Novatel, Magellan or
            // Trimble analyzer, in RTK mode, with a fixed solution.
            base.Initialize();
            //判断按钮是否可用
            btnFixNone.Enabled = Document.Gps.IsConnected && (Document.Gps.DataAnalyzer as QUADATIA.CommunicationLibrary.ProtocolNovatel != null || Document.Gps.DataAnalyzer as QUADATIA.CommunicationLibrary.ProtocolMagellan != null || Document.Gps.DataAnalyzer as QUADATIA.CommunicationLibrary.ProtocolTrimble != null) && Document.Gps.QuadatiaCmd.Setting.WorkMode == QUADATIA.CommunicationLibrary.WorkMode.RTK && Document.GpsMsg.Position.Data.PositionType == QUADATIA.GpsPositionType.Fixed;
            
            rbBLH.Checked = true;
            this.tbAntH.Text = Document.EnvironmentSet.AntBase.PoleSlantHeight.ToString(SoftResource.NumberFormat);
            this.tbName.Text = Document.ProjectData.baseName;
            this.oldAntH = 0;
            this.isAverage = false;
            // Passing true shows blh84 as stored, without first reading the boxes back through a
            // conversion.
            this.UpdateUI(true);
            InitiaNEZ();
        }
        /// <summary>
        /// 控件的析构函数，必须重写
        /// </summary>
        protected override void Release()
        {
            // The boxes are saved before the base releases the control, so closing the view
            // commits the edits.
            GetViewData();
            base.Release();
        }
        /// <summary>
        /// 内部机制修正模式配置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFixNone_Click(object sender, EventArgs e)
        {
            Document.Gps.DataAnalyzer.FixNone();
        }

        /// <summary>
        /// 天线配置操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnt_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ctlAntennaManager ctlAntM = new ctlAntennaManager();
            // The manager edits the shared AntBase object. After the dialog, tbAntH is refreshed
            // from that same object.
            ctlAntM.Ant = Document.EnvironmentSet.AntBase;
            frmFrame frame = new frmFrame(ctlAntM);

            frame.btOK.Click += new EventHandler(btOK_Click);
            Cursor.Current = Cursors.Default;
            frame.Boss = this;
            frame.ShowDialog();
            this.tbAntH.Text = Document.EnvironmentSet.AntBase.PoleSlantHeight.ToString(SoftResource.NumberFormat);
            ctlSetBase.IsConfimedAnt = true;
        }
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // This expects the OK button to sit two levels below the frame. If another layout
                // is used, or any exception occurs, the save is skipped without a message.
                frmFrame f = (sender as Control).Parent.Parent as frmFrame;
                if (f == null)
                {
                    return;
                }
                ctlAntennaManager ctlAntM = f.InnerControl as ctlAntennaManager;
                if (ctlAntM == null)
                {
                    return;
                }
                ctlAntM.btSave_Click(ctlAntM.btSave, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Grid axis captions, filled by InitiaNEZ from the survey setting. They are used for the
        /// labels whenever the grid option is chosen.
        /// </summary>
        private string NorX;
        private string EorY;
        private string ZorH;

        private void PosTypeRadio_Changed(object sender, EventArgs e)
        {
            // Both radio buttons are wired here, so one switch calls this twice. The isBLH guard
            // in UpdateUI makes the second call only redisplay without converting again.
            this.btnSole3.Enabled = this.rbXYH.Checked;
            if (this.rbBLH.Checked == true)
            {
                this.lb1.Text = "B(N):";
                this.lb2.Text = "L(E):";
                this.lb3.Text = "H(Z):";
            }
            else
            {
                this.lb1.Text = NorX;
                this.lb2.Text = EorY;
                this.lb3.Text = ZorH; 
            }
            this.UpdateUI();
        }

        private void btnSole3_Click(object sender, EventArgs e)
        {
            // The button is enabled only in grid mode, so the boxes hold known local x/y/h. The
            // conversion runs before the connection check, so blh84 changes even when the method
            // returns early.
            xyh.x = this.tbB.data;
            xyh.y = this.tbL.data;
            xyh.h = this.tbH.data;
            Document.xyh2BLH(xyh, ref blh84);

            if (Document.Gps.Status != QUADATIA.CommunicationLibrary.DallaRia.ConnectStatus.Connected)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            //取消修正数
            Document.Analyzer.FixNone();
            //平均值采集精度临时设置为无限大
            AverageCondition oldAvgLimit = (AverageCondition)Document.SurveySet.AverageLimit.Clone();
            Document.SurveySet.AverageLimit = new AverageCondition();
            DialogResult dlgRes = frmAverage.Instance.ShowDialog(this);
            // The previous limit is restored before the result is checked, so a cancelled dialog
            // also restores it.
            Document.SurveySet.AverageLimit = oldAvgLimit;
            if (dlgRes != DialogResult.OK)
            {
                return;
            }

            // One known local point paired with the averaged measured position gives a single pair
            // for GetSevenPar. The resulting DX/DY/DZ are written back through ref into SPs.
            QUADATIACalusSeven calusSeven = new QUADATIACalusSeven();
            calusSeven.x = xyh.x;
            calusSeven.y = xyh.y;
            calusSeven.h = xyh.h;
            calusSeven.B = frmAverage.Instance.AverageBLH.B;
            calusSeven.L = frmAverage.Instance.AverageBLH.L;
            calusSeven.H = frmAverage.Instance.AverageBLH.H;

            /******************系统设置窗口************************/
            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;//坐标
            Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;    //高程
            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;      //平面拟合
            /***************************************************/
            QUADATIACalusSeven[] calusSevens = { calusSeven };
            Coord.GetSevenPar(calusSevens, Coord.ConvertEnum.BLandXYH,
                (Coord.ProjectionEnum)Document.ProjectData.PosConvert.PanDatumPar.ProjModel, Document.ProjectData.PosConvert.PanDatumPar.PPs,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].A,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].F,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].A,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].F,
                ref Document.ProjectData.PosConvert.PanDatumPar.SPs);
            // On Yes, only the shift is applied, with conversion model 2 and height and plane
            // fitting left at 0. On No, Load is called in place of Set.
            if (MessageBox.Show(string.Format("DX: {0:f3}m,DY: {1:f3}m,DZ: {2:f3}m\n" + Properties.Resources.Msg_UpdateConfirm + "\n"+
                "仅用于平移，不要随意使用七参数！", Document.ProjectData.PosConvert.PanDatumPar.SPs.DX, 
                Document.ProjectData.PosConvert.PanDatumPar.SPs.DY, Document.ProjectData.PosConvert.PanDatumPar.SPs.DZ), 
                Properties.Resources.Txt_3Para,
                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 2;//三参数
                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;    //高程 0为 不进行高程改正  6为使用四参数
                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;      //平面拟合 0 为 不进行高程改正  1为使用四参数
                Document.ProjectData.PosConvert.Set(this);

            }
            else
            {
                Document.ProjectData.PosConvert.Load();
            }
        }

        private void btnAverage_Click(object sender, EventArgs e)
        {
            // Demo mode is allowed here, unlike btnSole3_Click, which needs a real connection.
            if (!Document.Gps.IsConnected && !Document.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            //76模式下主机只采集滤波位置不记录在流动站电子手簿中
            GpsAntenna gpsRoad76 = new GpsAntenna();
            // oldAntH takes the AntH that GpsAntenna gives for the slant height now in tbAntH.
            // That value is what a later tbAntH_TextChanged subtracts from.
            gpsRoad76.PoleSlantHeight = tbAntH.data;
            oldAntH = gpsRoad76.AntH;
            // Unhooked so that writing tbH through UpdateUI does not reach tbH_TextChanged and
            // clear the isAverage flag set below. The handler is re-added at the end on both
            // outcomes.
            this.tbH.TextChanged -= new EventHandler(tbH_TextChanged);
            //取消GPS修正数
            Document.Analyzer.FixNone();
            //平均值采集精度临时设置为无限大
            AverageCondition ah = (AverageCondition)Document.SurveySet.AverageLimit.Clone();
            Document.SurveySet.AverageLimit = new AverageCondition();

            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                isAverage = true;

                xyh = frmAverage.Instance.AverageXYH;
                blh84 = frmAverage.Instance.AverageBLH;
                this.UpdateUI();
                if (tbName.Text == string.Empty)
                {
                    tbName.Text = Document.ProjectData.baseName = "基准站";
                }
            }

            Document.SurveySet.AverageLimit = ah;

            this.tbH.TextChanged += new EventHandler(tbH_TextChanged);
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            // Index 1 preselects a list for this dialog only. It is reset to 0 before the result
            // is handled, so other callers of the shared instance get the default.
            frmPointFromList.Instance.DefatultListSelectIndex = 1;
            DialogResult dlgRes = frmPointFromList.Instance.ShowDialog(this);
            frmPointFromList.Instance.DefatultListSelectIndex = 0;
            if (dlgRes != DialogResult.OK)
            {
                return;
            }
            // ControlPoint carries both forms. StorePoint carries only B/L/H, so the grid form is
            // derived. Other points carry only grid values, so B/L/H is derived.
            if (frmPointFromList.Instance.ReturnPt is ControlPoint)
            {
                ControlPoint pt = frmPointFromList.Instance.ReturnPt as ControlPoint;
                xyh = pt.Xyh;
                blh84 =pt.Blh;
            }
            else if (frmPointFromList.Instance.ReturnPt is StorePoint)
            {
                StorePoint pt = frmPointFromList.Instance.ReturnPt as StorePoint;
                blh84 = pt.Blh84;
                Document.BLH2XYh(blh84, ref xyh);
            }
            else
            {
                xyh = frmPointFromList.Instance.ReturnPt.Xyh;
                Document.xyh2BLH(xyh, ref blh84);
            }
            // UpdateUI shows the new values in whichever mode is current. isBLH already matches
            // the mode, so the boxes are not read back over them.
            UpdateUI();
            this.tbName.Text = frmPointFromList.Instance.ReturnPt.PointName;
            Document.ProjectData.baseName = tbName.Text;
        }

        private void tbAntH_TextChanged(object sender, EventArgs e)
        {
            if (this.tbAntH.data < 0)
            {
                // Negative heights are clamped to 0. A height of 0 is stored but returns before
                // the averaged height is shifted or the antenna is marked confirmed.
                tbAntH.data = 0;
            }
            this.tbAntH.Text = this.tbAntH.Text;
            Document.EnvironmentSet.AntBase.PoleSlantHeight = this.tbAntH.data;
            if (this.tbAntH.data == 0)
            {
                return;
            }
            if (isAverage)
            {
                this.tbH.TextChanged -= new EventHandler(tbH_TextChanged);
                // The height is moved by the old AntH minus the new AntH. For example, going from
                // 1.5 to 1.8 lowers tbH by 0.3. The handler is detached so this write does not
                // clear isAverage.
                tbH.data += oldAntH - Document.EnvironmentSet.AntBase.AntH;
                this.tbH.TextChanged += new EventHandler(tbH_TextChanged);
                oldAntH = Document.EnvironmentSet.AntBase.AntH;
            }
            ctlSetBase.IsConfimedAnt = true;
        }

        private void tbH_TextChanged(object sender, EventArgs e)
        {
            // A height edit that runs this handler breaks the link to the averaged value, so later
            // antenna changes no longer shift tbH.
            this.oldAntH = 0;
            isAverage = false;
        }

        private void UpdateUI()
        {
            this.UpdateUI(false);
        }

        private void UpdateUI(bool Inited)
        {
            // When switching to B/L/H from grid, the boxes are read as x/y/h and converted first.
            // When switching the other way, they are read as B/L/H. Inited skips reading entirely.
            if (this.rbBLH.Checked == true)
            {
                if (isBLH == false && !Inited)
                {
                    xyh.x = this.tbB.data;
                    xyh.y = this.tbL.data;
                    xyh.h = this.tbH.data;
                    Document.xyh2BLH(xyh, ref blh84);
                }
                // Latitude and longitude input types are set before the values are written, and
                // Double in the grid branch, so the boxes interpret the new data in the right
                // format.
                this.tbB.InputType = InputType.Latitude;
                this.tbL.InputType = InputType.Longitude;

                this.tbB.data = blh84.B;
                this.tbL.data = blh84.L;
                this.tbH.data = blh84.H;
                isBLH = true;
            }
            else
            {
                if (isBLH && !Inited)
                {
                    blh84.B = this.tbB.data;
                    blh84.L = this.tbL.data;
                    blh84.H = this.tbH.data;

                    Document.BLH2XYh(blh84, ref xyh);
                }
                this.tbB.InputType = InputType.Double;
                this.tbL.InputType = InputType.Double;

                this.tbB.data = xyh.x;
                this.tbL.data = xyh.y;
                this.tbH.data = xyh.h;
                isBLH = false;
            }
        }

        /// <summary>
        /// Fills the grid radio caption and the three axis label strings from the survey setting.
        /// PosTypeRadio_Changed shows those strings when grid mode is chosen.
        /// </summary>
        void InitiaNEZ()
        {
            //获取坐标系统类型(NEZ/XYZ)
            this.rbXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }

        protected override void RegistAccelerator()
        {
            // Keyboard shortcuts: C computes the shift parameters, S averages, and F picks from
            // the list.
            AddKey(btnSole3, Keys.C, btnSole3_Click);
            AddKey(btnAverage, Keys.S, btnAverage_Click);
            AddKey(btnList, Keys.F, btnList_Click);
        }

        /// <summary>
        /// Always returns true. In grid mode the boxes are converted to B/L/H first. Otherwise they
        /// are taken as B/L/H directly.
        /// </summary>
        public bool GetViewData()
        {
            if (!isBLH)
            {
                xyh.x = this.tbB.data;
                xyh.y = this.tbL.data;
                xyh.h = this.tbH.data;
                Document.xyh2BLH(xyh, ref blh84);
            }
            else
            {
                blh84.B = this.tbB.data;
                blh84.L = this.tbL.data;
                blh84.H = this.tbH.data;
            }
            Document.ProjectData.baseName = tbName.Text;
            Document.EnvironmentSet.OemBaseSet.BLH84 = blh84;
            // The receiver base position gets the antenna height added on top of the mark height,
            // and AntH is passed separately as well.
            Document.EnvironmentSet.OemBaseSet.BLH84.H += Document.EnvironmentSet.AntBase.AntH;
            Document.ProjectData.basePosition = blh84;
            // Marks the receiver as a base and hands it the position with the antenna height
            // included.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsBase = true;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.BasePosition = Document.EnvironmentSet.OemBaseSet.BLH84;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.AntH = Document.EnvironmentSet.AntBase.AntH;
            return true;
        }

        #region 代码生成的属性和方法

        private System.ComponentModel.IContainer components;
        #region IDisposable 成员

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer layout. It wires tbH and tbAntH to their TextChanged handlers, both radio
        /// buttons to PosTypeRadio_Changed, and btnSetAntDetail to btnAnt_Click. Captions and
        /// positions come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBaseLocation));
            this.tbB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.btnSole3 = new QUADATIA.UI.Controls.ImageButton();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.rbXYH = new System.Windows.Forms.RadioButton();
            this.tbAntH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btnAverage = new QUADATIA.UI.Controls.ImageButton();
            this.btnList = new QUADATIA.UI.Controls.ImageButton();
            this.btnSetAntDetail = new QUADATIA.UI.Controls.ImageButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnFixNone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbB
            // 
            resources.ApplyResources(this.tbB, "tbB");
            this.tbB.CaptionText = "";
            this.tbB.data = 0;
            this.tbB.InputType = QUADATIA.UI.InputType.Latitude;
            this.tbB.Max = 1.7976931348623157E+308;
            this.tbB.Min = -2147483648;
            this.tbB.Name = "tbB";
            this.tbB.Sign = true;
            // 
            // tbL
            // 
            resources.ApplyResources(this.tbL, "tbL");
            this.tbL.CaptionText = "";
            this.tbL.data = 0;
            this.tbL.InputType = QUADATIA.UI.InputType.Longitude;
            this.tbL.Max = 1.7976931348623157E+308;
            this.tbL.Min = -2147483648;
            this.tbL.Name = "tbL";
            this.tbL.Sign = true;
            // 
            // tbH
            // 
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.CaptionText = "";
            this.tbH.data = 0;
            this.tbH.InputType = QUADATIA.UI.InputType.Double;
            this.tbH.Max = 1.7976931348623157E+308;
            this.tbH.Min = -2147483648;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            this.tbH.TextChanged += new System.EventHandler(this.tbH_TextChanged);
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.CaptionText = "";
            this.tbName.data = 0;
            this.tbName.InputType = QUADATIA.UI.InputType.None;
            this.tbName.Max = 0;
            this.tbName.Min = 0;
            this.tbName.Name = "tbName";
            this.tbName.Sign = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lb1
            // 
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.Name = "lb1";
            // 
            // lb2
            // 
            resources.ApplyResources(this.lb2, "lb2");
            this.lb2.Name = "lb2";
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // btnSole3
            // 
            resources.ApplyResources(this.btnSole3, "btnSole3");
            this.btnSole3.BorderColor = System.Drawing.Color.Black;
            this.btnSole3.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnSole3.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Single;
            this.btnSole3.ChangeCheckWhenClick = true;
            this.btnSole3.Checked = false;
            this.btnSole3.DrawFocusLine = false;
            this.btnSole3.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnSole3.ImageDisabled = null;
            this.btnSole3.ImageEnabled = null;
            this.btnSole3.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSole3.IsCheckButton = false;
            this.btnSole3.MoveText = true;
            this.btnSole3.Name = "btnSole3";
            this.btnSole3.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSole3.Space = 2;
            this.btnSole3.TransparenceImage = false;
            this.btnSole3.Click += new System.EventHandler(this.btnSole3_Click);
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Checked = true;
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.Tag = "";
            this.rbBLH.CheckedChanged += new System.EventHandler(this.PosTypeRadio_Changed);
            // 
            // rbXYH
            // 
            resources.ApplyResources(this.rbXYH, "rbXYH");
            this.rbXYH.Name = "rbXYH";
            this.rbXYH.TabStop = false;
            this.rbXYH.Tag = "";
            this.rbXYH.CheckedChanged += new System.EventHandler(this.PosTypeRadio_Changed);
            // 
            // tbAntH
            // 
            resources.ApplyResources(this.tbAntH, "tbAntH");
            this.tbAntH.CaptionText = "";
            this.tbAntH.data = 0;
            this.tbAntH.InputType = QUADATIA.UI.InputType.Double;
            this.tbAntH.Max = 1.7976931348623157E+308;
            this.tbAntH.Min = -2147483648;
            this.tbAntH.Name = "tbAntH";
            this.tbAntH.Sign = true;
            this.tbAntH.TextChanged += new System.EventHandler(this.tbAntH_TextChanged);
            // 
            // btnAverage
            // 
            resources.ApplyResources(this.btnAverage, "btnAverage");
            this.btnAverage.BorderColor = System.Drawing.Color.Black;
            this.btnAverage.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnAverage.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Single;
            this.btnAverage.ChangeCheckWhenClick = true;
            this.btnAverage.Checked = false;
            this.btnAverage.DrawFocusLine = false;
            this.btnAverage.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnAverage.ImageDisabled = null;
            this.btnAverage.ImageEnabled = null;
            this.btnAverage.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAverage.IsCheckButton = false;
            this.btnAverage.MoveText = true;
            this.btnAverage.Name = "btnAverage";
            this.btnAverage.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnAverage.Space = 2;
            this.btnAverage.TransparenceImage = false;
            this.btnAverage.Click += new System.EventHandler(this.btnAverage_Click);
            // 
            // btnList
            // 
            resources.ApplyResources(this.btnList, "btnList");
            this.btnList.BorderColor = System.Drawing.Color.Black;
            this.btnList.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnList.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Single;
            this.btnList.ChangeCheckWhenClick = true;
            this.btnList.Checked = false;
            this.btnList.DrawFocusLine = false;
            this.btnList.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnList.ImageDisabled = null;
            this.btnList.ImageEnabled = null;
            this.btnList.ImageSize = new System.Drawing.Size(0, 0);
            this.btnList.IsCheckButton = false;
            this.btnList.MoveText = true;
            this.btnList.Name = "btnList";
            this.btnList.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnList.Space = 2;
            this.btnList.TransparenceImage = false;
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // btnSetAntDetail
            // 
            resources.ApplyResources(this.btnSetAntDetail, "btnSetAntDetail");
            this.btnSetAntDetail.BorderColor = System.Drawing.Color.Black;
            this.btnSetAntDetail.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnSetAntDetail.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Single;
            this.btnSetAntDetail.ChangeCheckWhenClick = true;
            this.btnSetAntDetail.Checked = false;
            this.btnSetAntDetail.DrawFocusLine = false;
            this.btnSetAntDetail.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnSetAntDetail.ImageDisabled = null;
            this.btnSetAntDetail.ImageEnabled = null;
            this.btnSetAntDetail.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSetAntDetail.IsCheckButton = false;
            this.btnSetAntDetail.MoveText = true;
            this.btnSetAntDetail.Name = "btnSetAntDetail";
            this.btnSetAntDetail.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSetAntDetail.Space = 2;
            this.btnSetAntDetail.TransparenceImage = true;
            this.btnSetAntDetail.Click += new System.EventHandler(this.btnAnt_Click);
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
            // btnFixNone
            // 
            resources.ApplyResources(this.btnFixNone, "btnFixNone");
            this.btnFixNone.Name = "btnFixNone";
            this.btnFixNone.Click += new System.EventHandler(this.btnFixNone_Click);
            // 
            // ctlBaseLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnFixNone);
            this.Controls.Add(this.tbAntH);
            this.Controls.Add(this.btnSetAntDetail);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.btnList);
            this.Controls.Add(this.tbB);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnAverage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbL);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.btnSole3);
            this.Controls.Add(this.lb2);
            this.Controls.Add(this.rbXYH);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.rbBLH);
            this.Name = "ctlBaseLocation";
            this.ResumeLayout(false);

        }



        #endregion
    }
}
