/*
 * Builds a wizard page for setting the base station position, either as geodetic B/L/H or as plane
 * x/y/h, together with antenna height and base name. The fields blh84 and xyh keep the current
 * position in both forms, and isBLH records which form the three coordinate boxes show. UpdateUI
 * converts between the forms when the radio selection changes. The position can be typed in,
 * averaged from GPS fixes, or picked from a point list. When the page is released, GetViewData
 * writes it to the project and base settings, and btnSole3 can instead derive datum shift
 * parameters from one known local point and an averaged fix.
 */
using System;
using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.CommunicationLibrary;
using System.Xml.Serialization;

namespace ElviTor
{
    /// <summary>
    /// 基准站设置向导
    /// </summary>
    public class ctlBaseLocationWizard : UserControlEx, IGetViewData
    {
        private System.ComponentModel.IContainer components;
        private QUADATIATextBox tbB;
        private QUADATIATextBox tbL;
        private QUADATIATextBox tbH;
        private QUADATIATextBox tbName;
        private Label label1;
        private Label lb1;
        private Label lb2;
        private Label lb3;
        private ImageButton btnSole3;
        private RadioButton rbBLH;
        private RadioButton rbXYH;
        private QUADATIATextBox tbAntH;
        private ImageButton btnAverage;
        private ImageButton btnList;
        private ImageButton btnSetAntDetail;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Antenna height in effect when the last average was taken, so that a later antenna height
        /// change can shift tbH by the difference; 0 when no average is linked.
        /// </summary>
        private double oldAntH;
        /// <summary>
        /// True only while tbH still holds an averaged height; any tbH edit while its handler is
        /// attached clears it.
        /// </summary>
        private bool isAverage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBaseLocationWizard));
            this.tbB = new QUADATIATextBox();
            this.tbL = new QUADATIATextBox();
            this.tbH = new QUADATIATextBox();
            this.tbName = new QUADATIATextBox();
            this.label1 = new Label();
            this.lb1 = new Label();
            this.lb2 = new Label();
            this.lb3 = new Label();
            this.btnSole3 = new ImageButton();
            this.rbBLH = new RadioButton();
            this.rbXYH = new RadioButton();
            this.tbAntH = new QUADATIATextBox();
            this.btnAverage = new ImageButton();
            this.btnList = new ImageButton();
            this.btnSetAntDetail = new ImageButton();
            this.label5 = new Label();
            this.label6 = new Label();
            this.SuspendLayout();
            // 
            // tbB
            // 
            this.tbB.CaptionText = "";
            this.tbB.data = 0d;
            this.tbB.InputType = InputType.B;
            resources.ApplyResources(this.tbB, "tbB");
            this.tbB.Max = double.MaxValue;
            this.tbB.Min = -2147483648d;
            this.tbB.Name = "tbB";
            this.tbB.Sign = true;
            // 
            // tbL
            // 
            this.tbL.CaptionText = "";
            this.tbL.data = 0d;
            this.tbL.InputType = InputType.L;
            resources.ApplyResources(this.tbL, "tbL");
            this.tbL.Max = double.MaxValue;
            this.tbL.Min = -2147483648d;
            this.tbL.Name = "tbL";
            this.tbL.Sign = true;
            // 
            // tbH
            // 
            this.tbH.CaptionText = "";
            this.tbH.data = 0d;
            this.tbH.InputType = InputType.X;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.Max = double.MaxValue;
            this.tbH.Min = -2147483648d;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            this.tbH.TextChanged += new EventHandler(this.tbH_TextChanged);
            // 
            // tbName
            // 
            this.tbName.CaptionText = "";
            this.tbName.data = 0d;
            this.tbName.InputType = InputType.Text;
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Max = 0d;
            this.tbName.Min = 0d;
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
            this.btnSole3.BorderColor = System.Drawing.Color.Black;
            this.btnSole3.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnSole3.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.btnSole3.ChangeCheckWhenClick = true;
            this.btnSole3.Checked = false;
            this.btnSole3.DrawFocusLine = false;
            resources.ApplyResources(this.btnSole3, "btnSole3");
            this.btnSole3.ImageAlign = ImageButton.Align.Left;
            this.btnSole3.ImageDisabled = null;
            this.btnSole3.ImageEnabled = null;
            this.btnSole3.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSole3.IsCheckButton = false;
            this.btnSole3.MoveText = true;
            this.btnSole3.Name = "btnSole3";
            this.btnSole3.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSole3.Space = 2;
            this.btnSole3.TransparenceImage = false;
            this.btnSole3.Click += new EventHandler(this.btnSole3_Click);
            // 
            // rbBLH
            // 
            this.rbBLH.Checked = true;
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.Tag = "";
            this.rbBLH.CheckedChanged += new EventHandler(this.PosTypeRadio_Changed);
            // 
            // rbXYH
            // 
            resources.ApplyResources(this.rbXYH, "rbXYH");
            this.rbXYH.Name = "rbXYH";
            this.rbXYH.TabStop = false;
            this.rbXYH.Tag = "";
            this.rbXYH.CheckedChanged += new EventHandler(this.PosTypeRadio_Changed);
            // 
            // tbAntH
            // 
            this.tbAntH.CaptionText = "";
            this.tbAntH.data = 0d;
            this.tbAntH.InputType = InputType.X;
            resources.ApplyResources(this.tbAntH, "tbAntH");
            this.tbAntH.Max = double.MaxValue;
            this.tbAntH.Min = -2147483648d;
            this.tbAntH.Name = "tbAntH";
            this.tbAntH.Sign = true;
            this.tbAntH.TextChanged += new EventHandler(this.tbAntH_TextChanged);
            // 
            // btnAverage
            // 
            this.btnAverage.BorderColor = System.Drawing.Color.Black;
            this.btnAverage.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnAverage.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.btnAverage.ChangeCheckWhenClick = true;
            this.btnAverage.Checked = false;
            this.btnAverage.DrawFocusLine = false;
            resources.ApplyResources(this.btnAverage, "btnAverage");
            this.btnAverage.ImageAlign = ImageButton.Align.Left;
            this.btnAverage.ImageDisabled = null;
            this.btnAverage.ImageEnabled = null;
            this.btnAverage.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAverage.IsCheckButton = false;
            this.btnAverage.MoveText = true;
            this.btnAverage.Name = "btnAverage";
            this.btnAverage.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnAverage.Space = 2;
            this.btnAverage.TransparenceImage = false;
            this.btnAverage.Click += new EventHandler(this.btnAverage_Click);
            // 
            // btnList
            // 
            this.btnList.BorderColor = System.Drawing.Color.Black;
            this.btnList.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnList.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.btnList.ChangeCheckWhenClick = true;
            this.btnList.Checked = false;
            this.btnList.DrawFocusLine = false;
            resources.ApplyResources(this.btnList, "btnList");
            this.btnList.ImageAlign = ImageButton.Align.Left;
            this.btnList.ImageDisabled = null;
            this.btnList.ImageEnabled = null;
            this.btnList.ImageSize = new System.Drawing.Size(0, 0);
            this.btnList.IsCheckButton = false;
            this.btnList.MoveText = true;
            this.btnList.Name = "btnList";
            this.btnList.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnList.Space = 2;
            this.btnList.TransparenceImage = false;
            this.btnList.Click += new EventHandler(this.btnList_Click);
            // 
            // btnSetAntDetail
            // 
            this.btnSetAntDetail.BorderColor = System.Drawing.Color.Black;
            this.btnSetAntDetail.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnSetAntDetail.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.btnSetAntDetail.ChangeCheckWhenClick = true;
            this.btnSetAntDetail.Checked = false;
            this.btnSetAntDetail.DrawFocusLine = false;
            resources.ApplyResources(this.btnSetAntDetail, "btnSetAntDetail");
            this.btnSetAntDetail.ImageAlign = ImageButton.Align.Left;
            this.btnSetAntDetail.ImageDisabled = null;
            this.btnSetAntDetail.ImageEnabled = null;
            this.btnSetAntDetail.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSetAntDetail.IsCheckButton = false;
            this.btnSetAntDetail.MoveText = true;
            this.btnSetAntDetail.Name = "btnSetAntDetail";
            this.btnSetAntDetail.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSetAntDetail.Space = 2;
            this.btnSetAntDetail.TransparenceImage = true;
            this.btnSetAntDetail.Click += new EventHandler(this.btnAnt_Click);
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
            // ctlBaseLocationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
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
            this.Name = "ctlBaseLocationWizard";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Current base position in both forms; the one not shown in the boxes is refreshed by
        /// conversion when needed.
        /// </summary>
        public BLH blh84 = new BLH();
        public XYH xyh = new XYH();

        /// <summary>
        /// Starts true to match rbBLH being checked by default; UpdateUI compares it with the radio
        /// state to decide whether the boxes must be converted.
        /// </summary>
        private bool isBLH = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ctlBaseLocationWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控件被初始化
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Resets averaging state and fills the boxes from blh84 with Inited true, so stale box
            // contents are not read back first; InitiaNEZ then prepares the x/y/h labels used when
            // switching modes.
            rbBLH.Checked = true;
            tbAntH.Text = Document.EnvironmentSet.AntBase.PoleSlantHeight.ToString();
            tbName.Text = Document.ProjectData.baseName;
            oldAntH = 0;
            isAverage = false;
            UpdateUI(true);
            InitiaNEZ(); 
        }

        /// <summary>
        /// 控件被释放
        /// </summary>
        protected override void Release()
        {
            // Box contents are saved to the document before the base class releases the control.
            GetViewData();

            base.Release();
        }

        /// <summary>
        /// 点击天线设置
        /// </summary>
        private void btnAnt_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The antenna manager is shown in a frame whose OK button is hooked to btOK_Click, so
            // the manager's save runs on OK. Afterwards tbAntH is refreshed from the base antenna,
            // and IsConfimedAnt is set whatever the dialog result.
            ctlAntennaManager AntMgr = new ctlAntennaManager();
            AntMgr.Ant = Document.EnvironmentSet.AntBase;

            frmFrame frm = new frmFrame(AntMgr);
            frm.btOK.Click += new EventHandler(btOK_Click);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            frm.Boss = this;
            frm.ShowDialog();
            tbAntH.Text = Document.EnvironmentSet.AntBase.PoleSlantHeight.ToString();

            ctlSetBaseWizard.IsConfimedAnt = true;
        }
        /// <summary>
        /// 点击天线确定按钮
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The frame is found two parents above the OK button; any failure on this path,
                // including exceptions, leaves without saving.
                frmFrame frm = (sender as Control).Parent.Parent as frmFrame;
                if (frm == null) return;

                ctlAntennaManager MonitorContral = frm.InnerControl as ctlAntennaManager;
                if (MonitorContral == null) return;

                MonitorContral.btSave_Click(MonitorContral.btSave, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 坐标类型改变
        /// </summary>
        private void PosTypeRadio_Changed(object sender, EventArgs e)
        {
            // The one-point calibration reads the boxes as x/y/h, so it is only usable in that
            // mode.
            btnSole3.Enabled = rbXYH.Checked;

            if (rbBLH.Checked)
            {
                lb1.Text = Properties.Resources.B;
                lb2.Text = Properties.Resources.L;
                lb3.Text = Properties.Resources.H;
            }
            else
            {
                // These texts come from InitiaNEZ and depend on IsShowXYH.
                lb1.Text = NorX;
                lb2.Text = EorY;
                lb3.Text = ZorH;
            }
            UpdateUI();
        }

        private void btnSole3_Click(object sender, EventArgs e)
        {
            // The boxes are taken as local x/y/h and converted to blh84 with the current
            // conversion before the GPS check, so blh84 changes even when the method returns
            // early.
            xyh.x = tbB.data;
            xyh.y = tbL.data;
            xyh.h = tbH.data;

            Document.xyh2BLH(xyh, ref blh84);

            if (Document.Gps.Status == DallaRia.ConnectStatus.NoConnection)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            // The average limit is replaced by a fresh default AverageCondition only while the
            // average dialog runs, then the saved clone is restored.
            Document.Analyzer.FixNone();
            AverageCondition averagecondition = (AverageCondition)Document.SurveySet.AverageLimit.Clone();
            Document.SurveySet.AverageLimit = new AverageCondition();
            DialogResult dr = frmAverage.Instance.ShowDialog(this);
            Document.SurveySet.AverageLimit = averagecondition;
            if (dr != DialogResult.OK)
            {
                return;
            }

            QUADATIACalusSeven ccss = new QUADATIACalusSeven();

            ccss.x = xyh.x;
            ccss.y = xyh.y;
            ccss.h = xyh.h;
            ccss.B = frmAverage.Instance.AverageBLH.B;
            ccss.L = frmAverage.Instance.AverageBLH.L;
            ccss.H = frmAverage.Instance.AverageBLH.H;

            // The three models are set to 0 while the parameters are computed; only a Yes answer
            // switches ConvertModel to 2 and persists with Set, while No calls Load to reload the
            // stored settings.
            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;
            Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;

            // A single pair, the typed local x/y/h and the averaged B/L/H, is passed; the result
            // is written by ref into SPs using the source and local ellipsoid axis and flattening.
            QUADATIACalusSeven[] zCalus = new QUADATIACalusSeven[] { ccss };
            Coord.GetSevenPar(zCalus,
                Coord.ConvertEnum.LL2LL,
                (Coord.ProjectionEnum)Document.ProjectData.PosConvert.PanDatumPar.ProjModel,
                Document.ProjectData.PosConvert.PanDatumPar.PPs,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].A,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].F,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].A,
                Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].F,
                ref Document.ProjectData.PosConvert.PanDatumPar.SPs);

            // Shows DX, DY and DZ so the user can accept or reject the computed parameters.
            if (MessageBox.Show(string.Format(
                "{0}\n{1}\nDX:{2}\nDY:{3}\nDZ:{4}",
                "校正四参数",
                Properties.Resources.Msg_UpdateConfirm,
                Document.ProjectData.PosConvert.PanDatumPar.SPs.DX,
                Document.ProjectData.PosConvert.PanDatumPar.SPs.DY,
                Document.ProjectData.PosConvert.PanDatumPar.SPs.DZ),
                Properties.Resources.Txt_3Para, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                == DialogResult.Yes)
            {
                Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 2;
                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;
                Document.ProjectData.PosConvert.Set(this);
            }
            else
            {
                Document.ProjectData.PosConvert.Load();
            }
        }

        /// <summary>
        /// 坐标平均
        /// </summary>
        private void btnAverage_Click(object sender, EventArgs e)
        {
            if (!Document.Gps.IsConnected && !Document.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            // The slant height from tbAntH is stored on the base antenna, and the resulting AntH
            // is kept in oldAntH for later height shifts.
            GpsAntenna tempanENU = Document.EnvironmentSet.AntBase;

            tempanENU.PoleSlantHeight = tbAntH.data;
            oldAntH = tempanENU.AntH;
            // Detached so that UpdateUI writing the averaged height does not fire tbH_TextChanged
            // and clear isAverage; it is reattached after the dialog.
            tbH.TextChanged -= new EventHandler(tbH_TextChanged);

            Document.Analyzer.FixNone();
            AverageCondition averagecondition = (AverageCondition)Document.SurveySet.AverageLimit.Clone();
            Document.SurveySet.AverageLimit = new AverageCondition();
            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                isAverage = true;
                xyh = frmAverage.Instance.AverageXYH;
                blh84 = frmAverage.Instance.AverageBLH;
                UpdateUI();

                // An unnamed base gets the default name in both the box and the project data.
                if (tbName.Text == string.Empty)
                {
                    Document.ProjectData.baseName = tbName.Text = "AverPoint";
                }
            }
            Document.SurveySet.AverageLimit = averagecondition;
            tbH.TextChanged += new EventHandler(tbH_TextChanged);
        }

        /// <summary>
        /// 点击坐标本选取
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            // The list opens on index 1 for this page and is reset to 0 so other callers get their
            // default.
            frmPointFromList.Instance.DefatultListSelectIndex = 1;
            DialogResult dr = frmPointFromList.Instance.ShowDialog(this);
            frmPointFromList.Instance.DefatultListSelectIndex = 0;
            if (dr != DialogResult.OK)
            {
                return;
            }

            // A ControlPoint carries both forms; a StorePoint gives WGS84 B/L/H, which is
            // converted to x/y/h; any other point gives only x/y/h, which is converted to B/L/H.
            if (frmPointFromList.Instance.ReturnPt is ControlPoint)
            {
                ControlPoint cp = frmPointFromList.Instance.ReturnPt as ControlPoint;
                xyh = cp.Xyh;
                blh84 = cp.Blh;
            }
            else if (frmPointFromList.Instance.ReturnPt is StorePoint)
            {
                StorePoint cp = frmPointFromList.Instance.ReturnPt as StorePoint;
                blh84 = cp.Blh84;
                Document.BLH2XYh(blh84, ref xyh);
            }
            else
            {
                xyh = frmPointFromList.Instance.ReturnPt.Xyh;
                Document.xyh2BLH(xyh, ref blh84);
            }
            // isBLH already matches the radio here, so UpdateUI only refills the boxes without
            // reading them back.
            UpdateUI();
            Document.ProjectData.baseName = tbName.Text = frmPointFromList.Instance.ReturnPt.PointName;
        }

        /// <summary>
        /// 当天线高改变时
        /// </summary>
        private void tbAntH_TextChanged(object sender, EventArgs e)
        {
            // Negative heights are clamped to 0.
            if (tbAntH.data < 0)
                tbAntH.data = 0;

            tbAntH.Text = tbAntH.Text;
            Document.EnvironmentSet.AntBase.PoleSlantHeight = tbAntH.data;

            // With an average linked, tbH moves by the height difference, e.g. oldAntH 1.5 and new
            // AntH 1.8 lower tbH by 0.3. The tbH handler is detached meanwhile so the link
            // survives.
            if (tbAntH.data != 0)
            { 
                if(isAverage)
                { 
                    tbH.TextChanged -= new EventHandler(tbH_TextChanged);
                    tbH.data = tbH.data + oldAntH - Document.EnvironmentSet.AntBase.AntH;
                    tbH.TextChanged += new EventHandler(tbH_TextChanged);
                    oldAntH = Document.EnvironmentSet.AntBase.AntH;
                }
                ctlSetBaseWizard.IsConfimedAnt = true;
            }
        }
        private void tbH_TextChanged(object sender, EventArgs e)
        {
            // A height change not made by this control breaks the link to the averaged value.
            oldAntH = 0;
            isAverage = false;            
        }

        private void UpdateUI()
        {
            UpdateUI(false);
        }
        /// <summary>
        /// Inited true skips reading the boxes. When isBLH differs from the radio state, the boxes
        /// still hold the old form: they are read into it and converted before refilling. Both
        /// radios fire CheckedChanged on a switch, and the second call finds isBLH already updated,
        /// so it only refills.
        /// </summary>
        private void UpdateUI(bool Inited)
        {
            if (rbBLH.Checked)
            {
                if (!isBLH && !Inited)
                {
                    xyh.x = tbB.data;
                    xyh.y = tbL.data;
                    xyh.h = tbH.data;
                    Document.xyh2BLH(xyh, ref blh84);
                }
                tbB.InputType = InputType.B;
                tbL.InputType = InputType.L;
                tbB.data = blh84.B;
                tbL.data = blh84.L;
                tbH.data = blh84.H;
                isBLH = true;
            }
            else
            {
                if (isBLH && !Inited)
                {
                    blh84.B = tbB.data;
                    blh84.L = tbL.data;
                    blh84.H = tbH.data;
                    Document.BLH2XYh(blh84, ref xyh);
                }
                tbB.InputType = InputType.X;
                tbL.InputType = InputType.X;
                tbB.data = xyh.x;
                tbL.data = xyh.y;
                tbH.data = xyh.h;
                isBLH = false;
            }
        }

        string NorX,EorY,ZorH;
        /// <summary>
        /// Label and radio texts are chosen by IsShowXYH, either x/y/h or N/E/Z wording.
        /// </summary>
        private void InitiaNEZ()
        {
            rbXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH) ;
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH) ;
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }
        /// <summary>
        /// 注册快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Keyboard shortcuts run the same handlers as the calibrate, average and list buttons.
            base.AddKey(btnSole3, Keys.C, new EventHandler(btnSole3_Click));
            base.AddKey(btnAverage, Keys.S, new EventHandler(btnAverage_Click));
            base.AddKey(btnList, Keys.F, new EventHandler(btnList_Click));
        }

        #region IGetViewData 成员

        public bool GetViewData()
        {
            // The boxes are read in the form isBLH says they hold; x/y/h is converted so blh84 is
            // always current.
            if (!isBLH)
            {
                xyh.x = tbB.data;
                xyh.y = tbL.data;
                xyh.h = tbH.data;
                Document.xyh2BLH(xyh, ref blh84);
            }
            else
            {
                blh84.B = tbB.data;
                blh84.L = tbL.data;
                blh84.H = tbH.data;
            }
            Document.ProjectData.baseName = tbName.Text;

            // The base receiver setting is given blh84 with its H raised by the antenna height
            // AntH; the method always reports success.
            Document.EnvironmentSet.OemBaseSet.BLH84 = blh84;
            Document.EnvironmentSet.OemBaseSet.BLH84.H += Document.EnvironmentSet.AntBase.AntH;
            Document.ProjectData.basePosition = blh84;

            return true;
        }

        #endregion
    }
}
