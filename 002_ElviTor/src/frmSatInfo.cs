/*
 * Shows live satellite and position-quality data from the GPS receiver in a borderless modal
 * dialog with three panels: a sky plot, a satellite list and a solution-quality page. MyShowDialog
 * creates one shared instance and reuses it. Initialize loads the elevation cutoff, requests
 * receiver logs and subscribes to the Position, Pdop and Ephemeris data events. Release
 * unsubscribes and requests a different log set. Each event handler marshals onto the UI thread
 * with Invoke. Ephemeris batches feed whichever panel's tab is checked, and while recording is on
 * they also append SNR lines to a text file.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElviTor.Properties;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;

#endregion

namespace ElviTor
{
    public class frmSatInfo : FormEx
    {
        /// <summary>
        /// Created on the first MyShowDialog call and reused by later calls, so control state and
        /// any open SNR file carry over between showings.
        /// </summary>
        private static frmSatInfo s_instance;

        private QUADATIAButton btCancel;

        private ImageButton btInfo;

        private ImageButton btQuality;

        private QUADATIAButton btResetAntenna;

        private QUADATIAButton btResetRTK;

        private ImageButton btSkyview;

        private QUADATIAButton btSetEcutoff;

        private IContainer components;

        private CheckBox cbgps;

        private CheckBox cbgps_2;

        private CheckBox cbglonass;

        private CheckBox cbglonass_2;

        private CheckBox cbsbas;

        private CheckBox cbsbas_2;

        private QUADATIA.CommunicationLibrary.ctlSkyPloter ctlSkyPloter1;

        private ImageButton imageButton1;

        private ImageButton imageButton2;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label6;

        private Label label7;

        private ColumnHeader columnHeader1;

        private ColumnHeader columnHeader2;

        private ColumnHeader columnHeader3;

        private ColumnHeader columnHeader4;

        private ColumnHeader columnHeader5;

        private Label lbHrms;

        private Label lbLatency;

        private Label lbPDOP;

        private Label lbSatinCommon;

        private Label lbSatinview;

        private Label lbSolutiont4;

        private Label lbSolutiontype;

        private Label lbVrms;

        private PanelEx panelExinfo;

        private PanelEx panelExquality;

        private PanelEx panelExskyview;

        private ListView lvinfo;

        private TrackBar trackBarLimitedEle;

        private TextBox tbEcutoff;

        private int RefreshInfo = -1;

        private Button btnStart;

        private TextBox txtFile;

        /// <summary>
        /// Open only while isRecordSNR is true; IniSNRInfoStream leaves it null when the chosen
        /// file already exists.
        /// </summary>
        private System.IO.StreamWriter snrWriter;

        /// <summary>
        /// Set and cleared only by btnStart_Click; read on every ephemeris batch and when the
        /// dialog is cancelled.
        /// </summary>
        private bool isRecordSNR;

        private Label lblFile;

        private Label lblPrompt;

        /// <summary>
        /// Only the sky view panel starts visible; the three tab handlers later switch visibility
        /// so exactly one panel shows at a time.
        /// </summary>
        private frmSatInfo()
        {
            Visible = false;
            InitializeComponent();
            panelExskyview.Visible = true;
            panelExinfo.Visible = false;
            panelExquality.Visible = false;
            KeepWhenClosing = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each system has two check boxes, one on the sky panel and one on the info panel, and
        /// both boxes of a pair share one CheckStateChanged handler so they can mirror each other.
        /// btQuality is wired to btPostion_Click, and the track bar is capped at 30.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(frmSatInfo));
            btCancel = new QUADATIAButton(components);
            ctlSkyPloter1 = new QUADATIA.CommunicationLibrary.ctlSkyPloter();
            trackBarLimitedEle = new TrackBar();
            cbgps = new CheckBox();
            cbglonass = new CheckBox();
            cbsbas = new CheckBox();
            panelExskyview = new PanelEx(components);
            tbEcutoff = new TextBox();
            btSetEcutoff = new QUADATIAButton(components);
            panelExinfo = new PanelEx(components);
            cbgps_2 = new CheckBox();
            lvinfo = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            cbglonass_2 = new CheckBox();
            cbsbas_2 = new CheckBox();
            panelExquality = new PanelEx(components);
            btResetRTK = new QUADATIAButton(components);
            btResetAntenna = new QUADATIAButton(components);
            lbVrms = new Label();
            lbHrms = new Label();
            lbSatinCommon = new Label();
            lbSatinview = new Label();
            lbPDOP = new Label();
            lbLatency = new Label();
            lbSolutiontype = new Label();
            label2 = new Label();
            label3 = new Label();
            label7 = new Label();
            label6 = new Label();
            label1 = new Label();
            lbSolutiont4 = new Label();
            label4 = new Label();
            btInfo = new ImageButton();
            imageButton2 = new ImageButton();
            imageButton1 = new ImageButton();
            btSkyview = new ImageButton();
            btQuality = new ImageButton();
            btnStart = new Button();
            txtFile = new TextBox();
            lblFile = new Label();
            lblPrompt = new Label();
            panelExskyview.SuspendLayout();
            panelExinfo.SuspendLayout();
            panelExquality.SuspendLayout();
            SuspendLayout();
            //
            // btCancel
            // 
            btCancel.AsSwitch = false;
            btCancel.ButtonBackground = (Image)resources.GetObject("btCancel.ButtonBackground");
            btCancel.ButtonBorder = true;
            btCancel.ButtonBorderColor = Color.White;
            btCancel.ButtonBorderPressedColor = Color.Black;
            btCancel.ButtonBorderWidth = 1;
            btCancel.ButtonPressedColor = Color.LightBlue;
            btCancel.ButtonTransparanceBackground = true;
            btCancel.Checked = false;
            btCancel.DialogResult = DialogResult.None;
            btCancel.FlatApperance = false;
            resources.ApplyResources(btCancel, "btCancel");
            btCancel.ForeColor = Color.White;
            btCancel.Name = "btCancel";
            btCancel.Tag = "取消";
            btCancel.Click += btCancel_Click;
            // 
            // ctlSkyPloter1
            // 
            resources.ApplyResources(ctlSkyPloter1, "ctlSkyPloter1");
            ctlSkyPloter1.Name = "ctlSkyPloter1";
            // 
            // trackBarLimitedEle
            // 
            resources.ApplyResources(trackBarLimitedEle, "trackBarLimitedEle");
            trackBarLimitedEle.Maximum = 30;
            trackBarLimitedEle.Name = "trackBarLimitedEle";
            trackBarLimitedEle.ValueChanged += trackBarLimitedEle_ValueChanged;
            // 
            // cbgps
            // 
            cbgps.Checked = true;
            cbgps.CheckState = CheckState.Checked;
            resources.ApplyResources(cbgps, "cbgps");
            cbgps.Name = "cbgps";
            cbgps.CheckStateChanged += cbgps_CheckStateChanged;
            // 
            // cbglonass
            // 
            cbglonass.Checked = true;
            cbglonass.CheckState = CheckState.Checked;
            resources.ApplyResources(cbglonass, "cbglonass");
            cbglonass.Name = "cbglonass";
            cbglonass.CheckStateChanged += cbglonass_CheckStateChanged;
            // 
            // cbsbas
            // 
            cbsbas.Checked = true;
            cbsbas.CheckState = CheckState.Checked;
            resources.ApplyResources(cbsbas, "cbsbas");
            cbsbas.Name = "cbsbas";
            cbsbas.CheckStateChanged += cbsbas_CheckStateChanged;
            // 
            // panelExskyview
            // 
            panelExskyview.BoardColor = Color.Black;
            panelExskyview.BoardLine = true;
            panelExskyview.Controls.Add(tbEcutoff);
            panelExskyview.Controls.Add(btSetEcutoff);
            panelExskyview.Controls.Add(cbgps);
            panelExskyview.Controls.Add(ctlSkyPloter1);
            panelExskyview.Controls.Add(cbsbas);
            panelExskyview.Controls.Add(cbglonass);
            panelExskyview.Controls.Add(trackBarLimitedEle);
            resources.ApplyResources(panelExskyview, "panelExskyview");
            panelExskyview.Name = "panelExskyview";
            // 
            // tbEcutoff
            // 
            resources.ApplyResources(tbEcutoff, "tbEcutoff");
            tbEcutoff.Name = "tbEcutoff";
            // 
            // btSetEcutoff
            // 
            btSetEcutoff.AsSwitch = false;
            btSetEcutoff.ButtonBorder = true;
            btSetEcutoff.ButtonBorderColor = Color.Black;
            btSetEcutoff.ButtonBorderPressedColor = Color.Black;
            btSetEcutoff.ButtonBorderWidth = 1;
            btSetEcutoff.ButtonPressedColor = Color.LightBlue;
            btSetEcutoff.ButtonTransparanceBackground = true;
            btSetEcutoff.Checked = false;
            btSetEcutoff.DialogResult = DialogResult.None;
            btSetEcutoff.FlatApperance = false;
            resources.ApplyResources(btSetEcutoff, "btSetEcutoff");
            btSetEcutoff.Name = "btSetEcutoff";
            btSetEcutoff.Click += btSetEcutoff_Click;
            // 
            // panelExinfo
            // 
            panelExinfo.BoardColor = Color.Black;
            panelExinfo.BoardLine = true;
            panelExinfo.Controls.Add(btnStart);
            panelExinfo.Controls.Add(txtFile);
            panelExinfo.Controls.Add(lblFile);
            panelExinfo.Controls.Add(lblPrompt);
            panelExinfo.Controls.Add(cbgps_2);
            panelExinfo.Controls.Add(lvinfo);
            panelExinfo.Controls.Add(cbglonass_2);
            panelExinfo.Controls.Add(cbsbas_2);
            resources.ApplyResources(panelExinfo, "panelExinfo");
            panelExinfo.Name = "panelExinfo";
            // 
            // cbgps_2
            // 
            cbgps_2.Checked = true;
            cbgps_2.CheckState = CheckState.Checked;
            resources.ApplyResources(cbgps_2, "cbgps_2");
            cbgps_2.Name = "cbgps_2";
            cbgps_2.CheckStateChanged += cbgps_CheckStateChanged;
            // 
            // lvinfo
            // 
            lvinfo.Columns.Add(columnHeader1);
            lvinfo.Columns.Add(columnHeader2);
            lvinfo.Columns.Add(columnHeader3);
            lvinfo.Columns.Add(columnHeader4);
            lvinfo.Columns.Add(columnHeader5);
            resources.ApplyResources(lvinfo, "lvinfo");
            lvinfo.FullRowSelect = true;
            lvinfo.Name = "lvinfo";
            lvinfo.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(columnHeader5, "columnHeader5");
            // 
            // cbglonass_2
            // 
            cbglonass_2.Checked = true;
            cbglonass_2.CheckState = CheckState.Checked;
            resources.ApplyResources(cbglonass_2, "cbglonass_2");
            cbglonass_2.Name = "cbglonass_2";
            cbglonass_2.CheckStateChanged += cbglonass_CheckStateChanged;
            // 
            // cbsbas_2
            // 
            cbsbas_2.Checked = true;
            cbsbas_2.CheckState = CheckState.Checked;
            resources.ApplyResources(cbsbas_2, "cbsbas_2");
            cbsbas_2.Name = "cbsbas_2";
            cbsbas_2.CheckStateChanged += cbsbas_CheckStateChanged;
            // 
            // panelExquality
            // 
            panelExquality.BoardColor = Color.Black;
            panelExquality.BoardLine = true;
            panelExquality.Controls.Add(btResetRTK);
            panelExquality.Controls.Add(btResetAntenna);
            panelExquality.Controls.Add(lbVrms);
            panelExquality.Controls.Add(lbHrms);
            panelExquality.Controls.Add(lbSatinCommon);
            panelExquality.Controls.Add(lbSatinview);
            panelExquality.Controls.Add(lbPDOP);
            panelExquality.Controls.Add(lbLatency);
            panelExquality.Controls.Add(lbSolutiontype);
            panelExquality.Controls.Add(label2);
            panelExquality.Controls.Add(label3);
            panelExquality.Controls.Add(label7);
            panelExquality.Controls.Add(label6);
            panelExquality.Controls.Add(label1);
            panelExquality.Controls.Add(lbSolutiont4);
            panelExquality.Controls.Add(label4);
            resources.ApplyResources(panelExquality, "panelExquality");
            panelExquality.Name = "panelExquality";
            // 
            // btResetRTK
            // 
            btResetRTK.AsSwitch = false;
            btResetRTK.ButtonBorder = true;
            btResetRTK.ButtonBorderColor = Color.Black;
            btResetRTK.ButtonBorderPressedColor = Color.Black;
            btResetRTK.ButtonBorderWidth = 1;
            btResetRTK.ButtonPressedColor = Color.LightBlue;
            btResetRTK.ButtonTransparanceBackground = true;
            btResetRTK.Checked = false;
            btResetRTK.DialogResult = DialogResult.None;
            btResetRTK.FlatApperance = false;
            resources.ApplyResources(btResetRTK, "btResetRTK");
            btResetRTK.Name = "btResetRTK";
            btResetRTK.Click += btResetRTK_Click;
            // 
            // btResetAntenna
            // 
            btResetAntenna.AsSwitch = false;
            btResetAntenna.ButtonBorder = true;
            btResetAntenna.ButtonBorderColor = Color.Black;
            btResetAntenna.ButtonBorderPressedColor = Color.Black;
            btResetAntenna.ButtonBorderWidth = 1;
            btResetAntenna.ButtonPressedColor = Color.LightBlue;
            btResetAntenna.ButtonTransparanceBackground = true;
            btResetAntenna.Checked = false;
            btResetAntenna.DialogResult = DialogResult.None;
            btResetAntenna.FlatApperance = false;
            resources.ApplyResources(btResetAntenna, "btResetAntenna");
            btResetAntenna.Name = "btResetAntenna";
            btResetAntenna.Click += btResetAntenna_Click;
            // 
            // lbVrms
            // 
            resources.ApplyResources(lbVrms, "lbVrms");
            lbVrms.Name = "lbVrms";
            // 
            // lbHrms
            // 
            resources.ApplyResources(lbHrms, "lbHrms");
            lbHrms.Name = "lbHrms";
            // 
            // lbSatinCommon
            // 
            resources.ApplyResources(lbSatinCommon, "lbSatinCommon");
            lbSatinCommon.Name = "lbSatinCommon";
            // 
            // lbSatinview
            // 
            resources.ApplyResources(lbSatinview, "lbSatinview");
            lbSatinview.Name = "lbSatinview";
            // 
            // lbPDOP
            // 
            resources.ApplyResources(lbPDOP, "lbPDOP");
            lbPDOP.Name = "lbPDOP";
            // 
            // lbLatency
            // 
            resources.ApplyResources(lbLatency, "lbLatency");
            lbLatency.Name = "lbLatency";
            // 
            // lbSolutiontype
            // 
            resources.ApplyResources(lbSolutiontype, "lbSolutiontype");
            lbSolutiontype.Name = "lbSolutiontype";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lbSolutiont4
            // 
            resources.ApplyResources(lbSolutiont4, "lbSolutiont4");
            lbSolutiont4.Name = "lbSolutiont4";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // btInfo
            // 
            btInfo.BorderColor = Color.Black;
            btInfo.BorderStyle = ImageButton.BorderStyleType.None;
            btInfo.ButtonStyle = ImageButton.ButtonStyleType.RectangleStyle;
            btInfo.ChangeCheckWhenClick = false;
            btInfo.Checked = false;
            btInfo.DrawFocusLine = false;
            btInfo.ImageAlign = ImageButton.Align.Middle;
            btInfo.ImageSize = new Size(0, 0);
            btInfo.IsCheckButton = true;
            resources.ApplyResources(btInfo, "btInfo");
            btInfo.MoveText = true;
            btInfo.Name = "btInfo";
            btInfo.PressedColorForSingleBorder = Color.LightCyan;
            btInfo.Space = 2;
            btInfo.TransparenceImage = false;
            btInfo.Click += btInfo_Click;
            // 
            // imageButton2
            // 
            imageButton2.BorderColor = Color.Black;
            imageButton2.BorderStyle = ImageButton.BorderStyleType.Single;
            imageButton2.ButtonStyle = ImageButton.ButtonStyleType.RectangleStyle;
            imageButton2.ChangeCheckWhenClick = false;
            imageButton2.Checked = false;
            imageButton2.DrawFocusLine = false;
            imageButton2.ImageAlign = ImageButton.Align.Middle;
            imageButton2.ImageSize = new Size(0, 0);
            imageButton2.IsCheckButton = true;
            resources.ApplyResources(imageButton2, "imageButton2");
            imageButton2.MoveText = true;
            imageButton2.Name = "imageButton2";
            imageButton2.PressedColorForSingleBorder = Color.LightCyan;
            imageButton2.Space = 2;
            imageButton2.TransparenceImage = false;
            // 
            // imageButton1
            // 
            imageButton1.BorderColor = Color.Black;
            imageButton1.BorderStyle = ImageButton.BorderStyleType.None;
            imageButton1.ButtonStyle = ImageButton.ButtonStyleType.RectangleStyle;
            imageButton1.ChangeCheckWhenClick = false;
            imageButton1.Checked = false;
            imageButton1.DrawFocusLine = false;
            imageButton1.ImageAlign = ImageButton.Align.Middle;
            imageButton1.ImageSize = new Size(0, 0);
            imageButton1.IsCheckButton = true;
            resources.ApplyResources(imageButton1, "imageButton1");
            imageButton1.MoveText = true;
            imageButton1.Name = "imageButton1";
            imageButton1.PressedColorForSingleBorder = Color.LightCyan;
            imageButton1.Space = 2;
            imageButton1.TransparenceImage = false;
            // 
            // btSkyview
            // 
            btSkyview.BorderColor = Color.Black;
            btSkyview.BorderStyle = ImageButton.BorderStyleType.None;
            btSkyview.ButtonStyle = ImageButton.ButtonStyleType.RectangleStyle;
            btSkyview.ChangeCheckWhenClick = false;
            btSkyview.Checked = false;
            btSkyview.DrawFocusLine = false;
            btSkyview.ImageAlign = ImageButton.Align.Middle;
            btSkyview.ImageSize = new Size(0, 0);
            btSkyview.IsCheckButton = true;
            resources.ApplyResources(btSkyview, "btSkyview");
            btSkyview.MoveText = true;
            btSkyview.Name = "btSkyview";
            btSkyview.PressedColorForSingleBorder = Color.LightCyan;
            btSkyview.Space = 2;
            btSkyview.TransparenceImage = false;
            btSkyview.Click += btSkyview_Click;
            // 
            // btQuality
            // 
            btQuality.BorderColor = Color.Black;
            btQuality.BorderStyle = ImageButton.BorderStyleType.None;
            btQuality.ButtonStyle = ImageButton.ButtonStyleType.RectangleStyle;
            btQuality.ChangeCheckWhenClick = false;
            btQuality.Checked = false;
            btQuality.DrawFocusLine = false;
            btQuality.ImageAlign = ImageButton.Align.Middle;
            btQuality.ImageSize = new Size(0, 0);
            btQuality.IsCheckButton = true;
            resources.ApplyResources(btQuality, "btQuality");
            btQuality.MoveText = true;
            btQuality.Name = "btQuality";
            btQuality.PressedColorForSingleBorder = Color.LightCyan;
            btQuality.Space = 2;
            btQuality.TransparenceImage = false;
            btQuality.Click += btPostion_Click;
            // 
            // btnStart
            // 
            resources.ApplyResources(btnStart, "btnStart");
            btnStart.Name = "btnStart";
            btnStart.Click += btnStart_Click;
            // 
            // txtFile
            // 
            resources.ApplyResources(txtFile, "txtFile");
            txtFile.Name = "txtFile";
            // 
            // lblFile
            // 
            resources.ApplyResources(lblFile, "lblFile");
            lblFile.Name = "lblFile";
            // 
            // lblPrompt
            // 
            resources.ApplyResources(lblPrompt, "lblPrompt");
            lblPrompt.Name = "lblPrompt";
            // 
            // frmSatInfo
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(btQuality);
            Controls.Add(btSkyview);
            Controls.Add(btInfo);
            Controls.Add(panelExinfo);
            Controls.Add(panelExskyview);
            Controls.Add(btCancel);
            Controls.Add(panelExquality);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "frmSatInfo";
            panelExskyview.ResumeLayout(false);
            panelExinfo.ResumeLayout(false);
            panelExquality.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the wait cursor only while the form may be built for the first time. Boss is
        /// reassigned on every call, and the ShowDialog result is returned; btCancel sets it to
        /// Cancel.
        /// </summary>
        public static DialogResult MyShowDialog(Form boss)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (s_instance == null)
            {
                s_instance = new frmSatInfo();
            }
            Cursor.Current = Cursors.Default;
            s_instance.Boss = boss;
            return s_instance.ShowDialog();
        }

        /// <summary>
        /// With no owner, or with itself as owner, the window is placed fully off screen at 100
        /// pixels beyond its own width and height. Initialize then posts WM_SHOW_THYSELF, which
        /// closes the hidden dialog.
        /// </summary>
        protected override void Adjust()
        {
            if (ReferenceEquals(Boss, this) || Boss == null)
            {
                Location = new System.Drawing.Point(-Width - 100, -Height - 100);
            }
            else
            {
                base.Adjust();
            }
        }

        /// <summary>
        /// Takes the cutoff from the receiver when connected, otherwise from the stored value, then
        /// clamps it into the track bar's 0 to 30 range. For example, a stored value of 45 becomes
        /// 30, and -1 becomes 0.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            var ecutoff = -1;
            if (Document.Gps.IsConnected)
            {
                // A result of -1 means no value was read, so the stored cutoff is kept.
                ecutoff = Document.Analyzer.GetElevMask();
                if (ecutoff != -1)
                    Document.GpsMsg.GpsInformation.Data.Ecutoff = ecutoff;
            }

            ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff > -1
                ? Document.GpsMsg.GpsInformation.Data.Ecutoff
                : 0;

            // The clamp is required because setting TrackBar.Value above Maximum (30) throws
            // ArgumentOutOfRangeException.
            ecutoff = ecutoff > 30
                ? 30
                : ecutoff;


            // Setting trackBarLimitedEle.Value raises ValueChanged when the value differs, which
            // also refreshes the plot limit and tbEcutoff.
            ctlSkyPloter1.LimitedElevation = trackBarLimitedEle.Value = ctlSkyPloter1.Elevation = ecutoff;
            tbEcutoff.Text = ecutoff.ToString();

            if (Document.Gps.IsConnected)
            {
                var request = new[]
                {
                    new RequestLog(LogData.PdopLog, LogType.OnTerminateByMessage, 5),
                    new RequestLog(LogData.PositionLog, LogType.OnTerminateByMessage),
                    new RequestLog(LogData.EphemerisLog, LogType.OnTerminateByMessage),
                    new RequestLog(LogData.TimeLog, LogType.OnTerminateByMessage)
                };
                // Requests these logs only when connected; Release later requests a different set.
                Document.Analyzer.MixLog(request);
            }

            // Release removes these same three handlers; without that, the kept instance would
            // receive updates while hidden and gain duplicate subscriptions on each showing.
            Document.GpsMsg.Position.GetNewData += Position_GetNewData;
            Document.GpsMsg.Pdop.GetNewData += Pdop_GetNewData;
            Document.GpsMsg.Ephemeris.GetNewData += Ephemeris_GetNewData;
            // Opens on the sky view, which in message mode also turns big-data mode on.
            btSkyview_Click(btSkyview, new EventArgs());

            if (ReferenceEquals(Boss, this) || Boss == null)
            {
                // Boss-less path: listens for its own posted message and closes itself when it
                // arrives.
                MessageFilterManager.MsgFilterMap[Handle].GetNewMessage += GetNewMessage;
                Win32API.PostMessage(Handle.ToInt32(), WM_SHOW_THYSELF, 0, 0);
            }

            // 设置卫星系统
            var bGps = Document.GpsMsg.GpsInformation.Data.Gps;
            // Each chained assignment mirrors the receiver's enabled systems into both boxes of a
            // pair; a system that is off is both unchecked and disabled. The Checked change fires
            // the shared handler, which updates the sky plot filter.
            cbgps.Checked = cbgps.Enabled = cbgps_2.Checked = cbgps_2.Enabled = bGps;
            var bGlonass = Document.GpsMsg.GpsInformation.Data.Glonass;
            cbglonass.Checked = cbglonass.Enabled = cbglonass_2.Checked = cbglonass_2.Enabled = bGlonass;
            var bSbas = Document.GpsMsg.GpsInformation.Data.Sbas;
            cbsbas.Checked = cbsbas.Enabled = cbsbas_2.Checked = cbsbas_2.Enabled = bSbas;
        }

        /// <summary>
        /// Custom window message id, posted only by Initialize on the boss-less path.
        /// </summary>
        private const int WM_SHOW_THYSELF = 1282;

        /// <summary>
        /// Detaches itself before closing so a later message is not handled twice. It returns 1 for
        /// the handled message and 0 otherwise.
        /// </summary>
        private int GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            if (msg == WM_SHOW_THYSELF)
            {
                MessageFilterManager.MsgFilterMap[Handle].GetNewMessage -= GetNewMessage;
                Close();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Unsubscribes first so no Invoke targets the form while it releases. It then, when
        /// connected, requests a log set without the PDOP log and with a time-terminated status
        /// log, and turns big-data mode off in message mode.
        /// </summary>
        protected override void Release()
        {
            Document.GpsMsg.Position.GetNewData -= Position_GetNewData;
            Document.GpsMsg.Pdop.GetNewData -= Pdop_GetNewData;
            Document.GpsMsg.Ephemeris.GetNewData -= Ephemeris_GetNewData;

            var parent = Document.EnvironmentSet.Gps;
            if (Document.Gps.IsConnected)
            {
                var request = new[]
                {
                    new RequestLog(LogData.PositionLog, LogType.OnTerminateByMessage),
                    new RequestLog(LogData.EphemerisLog, LogType.OnTerminateByMessage),
                    new RequestLog(LogData.TimeLog, LogType.OnTerminateByMessage),
                    new RequestLog(LogData.StatusLog, LogType.OnTerminateByTime)
                };
                Document.Analyzer.MixLog(request);
            }

            if (parent.IsMessageMode)
            {
                parent.blMessageBigDataMode = false;
            }
            base.Release();
        }

        /// <summary>
        /// While recording, Yes stops the recording through btnStart_Click and closes the dialog;
        /// No leaves the dialog open. The file-name check in btnStart_Click still passes here
        /// because txtFile is read-only during recording.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (isRecordSNR)
            {
                if (MessageBox.Show(Resources.Msg_EndSnrRecordOrNot, Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    btnStart_Click(this, new EventArgs());
                }
                else
                {
                    return;
                }
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only updates the plot limit and text box; the receiver's cutoff changes only through
        /// btSetEcutoff_Click.
        /// </summary>
        private void trackBarLimitedEle_ValueChanged(object sender, EventArgs e)
        {
            ctlSkyPloter1.LimitedElevation = trackBarLimitedEle.Value;
            tbEcutoff.Text = trackBarLimitedEle.Value.ToString();
            ctlSkyPloter1.Invalidate();
        }

        /// <summary>
        /// Copies the new state to the partner box. That assignment fires this handler again from
        /// the partner, but there the values already match, so no further CheckStateChanged is
        /// raised and the loop ends.
        /// </summary>
        private void cbgps_CheckStateChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, cbgps))
            {
                cbgps_2.Checked = cbgps.Checked;
            }
            else
            {
                cbgps.Checked = cbgps_2.Checked;
            }
            ctlSkyPloter1.IsViewGPS = cbgps.Checked;
            ctlSkyPloter1.Invalidate();
        }

        /// <summary>
        /// Same mirroring as cbgps_CheckStateChanged, for the SBAS pair.
        /// </summary>
        private void cbsbas_CheckStateChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, cbsbas))
            {
                cbsbas_2.Checked = cbsbas.Checked;
            }
            else
            {
                cbsbas.Checked = cbsbas_2.Checked;
            }
            ctlSkyPloter1.IsViewSBAS = cbsbas.Checked;
            ctlSkyPloter1.Invalidate();
        }

        /// <summary>
        /// Same mirroring as cbgps_CheckStateChanged, for the GLONASS pair.
        /// </summary>
        private void cbglonass_CheckStateChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, cbglonass))
            {
                cbglonass_2.Checked = cbglonass.Checked;
            }
            else
            {
                cbglonass.Checked = cbglonass_2.Checked;
            }
            ctlSkyPloter1.IsViewGlonass = cbglonass.Checked;
            ctlSkyPloter1.Invalidate();
        }

        /// <summary>
        /// Shows the quality panel and, in message mode, turns big-data mode off; the other two
        /// tabs turn it on.
        /// </summary>
        private void btPostion_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsMessageMode)
            {
                Document.EnvironmentSet.Gps.blMessageBigDataMode = false;
            }
            var bConnected = Document.Gps.IsConnected;
            btInfo.Checked = panelExinfo.Visible = false;
            btSkyview.Checked = panelExskyview.Visible = false;
            btQuality.Checked = panelExquality.Visible = true;
        }

        /// <summary>
        /// Shows the sky panel; Ephemeris_GetNewData then sends satellite batches to the plot.
        /// </summary>
        private void btSkyview_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsMessageMode)
            {
                Document.EnvironmentSet.Gps.blMessageBigDataMode = true;
            }
            var bConnected = Document.Gps.IsConnected;
            btInfo.Checked = panelExinfo.Visible = false;
            btQuality.Checked = panelExquality.Visible = false;
            btSkyview.Checked = panelExskyview.Visible = true;
        }

        /// <summary>
        /// Shows the satellite list panel; Ephemeris_GetNewData then rebuilds lvinfo on each batch.
        /// </summary>
        private void btInfo_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsMessageMode)
            {
                Document.EnvironmentSet.Gps.blMessageBigDataMode = true;
            }
            var bConnected = Document.Gps.IsConnected;
            btQuality.Checked = panelExquality.Visible = false;
            btSkyview.Checked = panelExskyview.Visible = false;
            btInfo.Checked = panelExinfo.Visible = true;
        }

        /// <summary>
        /// Does nothing when disconnected; otherwise resets and confirms with a message box.
        /// </summary>
        private void btResetAntenna_Click(object sender, EventArgs e)
        {
            if (!Document.Gps.IsConnected) return;
            Document.Gps.Reset();
            MessageBox.Show(Resources.Msg_AntennaResetted);
        }

        /// <summary>
        /// Does nothing when disconnected; otherwise resets RTK and confirms with a message box.
        /// </summary>
        private void btResetRTK_Click(object sender, EventArgs e)
        {
            if (!Document.Gps.IsConnected) return;
            Document.Gps.ResetRTK();
            MessageBox.Show(Resources.Msg_RTKResetted);
        }

        /// <summary>
        /// When HardwareVersion is 8 or more, the full GPS setting is read, changed and written
        /// back. The message appears only if both the read and the write succeed, and the stored
        /// cutoff is updated once the read succeeds. Older hardware takes the Analyzer path and
        /// always shows the message.
        /// </summary>
        private void btSetEcutoff_Click(object sender, EventArgs e)
        {
            if (!Document.Gps.IsConnected) return;

            var ecutoff = trackBarLimitedEle.Value;
            if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.HardwareVersion >= 8)
            {
                if (Document.EnvironmentSet.Gps.QuadatiaCmd.GetGPSSetting())
                {
                    Document.GpsMsg.GpsInformation.Data.Ecutoff =
                        Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff = ecutoff;
                    if (Document.EnvironmentSet.Gps.QuadatiaCmd.SetGPSSetting())
                    {
                        MessageBox.Show(Resources.Msg_ecutoffchanged);
                    }
                }
            }
            else
            {
                Document.Analyzer.SetEcutoff(ecutoff);
                MessageBox.Show(Resources.Msg_ecutoffchanged);
            }
            // Runs on every connected path, even when the setting calls failed. The plot's
            // satellites are cleared until the next ephemeris batch arrives.
            ctlSkyPloter1.Elevation = ecutoff;
            ctlSkyPloter1.Ephemeris.Clear();
            ctlSkyPloter1.Invalidate();
        }

        /// <summary>
        /// Raised off the UI thread with a map of satellites; the work runs in a delegate passed to
        /// Invoke. Recording happens for every satellite whatever tab is shown, and the quality tab
        /// gets no display update.
        /// </summary>
        private void Ephemeris_GetNewData(Dictionary<int, satellite> mm)
        {
            var gh = new EventHandler((sender, e) =>
            {
                var v = new List<satellite>();
                foreach (var st in mm)
                {
                    var sat = st.Value;
                    v.Add(sat);
                    if (isRecordSNR)
                    {
                        RecordSatInfo(sat);
                    }
                }

                // Orders the list with satellite's own comparison before it is drawn or listed.
                v.Sort();
                if (btSkyview.Checked)
                {

                    ctlSkyPloter1.Ephemeris = v;
                    ctlSkyPloter1.Invalidate();

                }
                else if (btInfo.Checked)
                {
                    lvinfo.Items.Clear();
                    foreach (var satinfo in v)
                    {
                        var index = ctlSkyPloter1.GetImageIndexBySatInfo(satinfo);

                        // Satellites for which ctlSkyPloter1 returns no image index (-1) are left
                        // out of the list.
                        if (index != -1)
                        {
                            var lvi = new ListViewItem(satinfo.Prn.ToString());
                            lvi.SubItems.Add(satinfo.Azimuth.ToString());
                            lvi.SubItems.Add(satinfo.Elevation.ToString());
                            lvi.SubItems.Add(satinfo.SignalToNoiseL1.ToString());
                            lvi.SubItems.Add(satinfo.SignalToNoiseL2.ToString());
                            lvi.ImageIndex = index;
                            lvinfo.Items.Add(lvi);
                        }
                    }
                }
            });
            // Any exception from Invoke or from the delegate is ignored, so the update is simply
            // dropped.
            try
            {
                Invoke(gh);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the PDOP value with default formatting, marshalled to the UI thread like the other
        /// handlers.
        /// </summary>
        private void Pdop_GetNewData(double m)
        {
            var eh = new EventHandler((sender, e) => { lbPDOP.Text = m.ToString(); });
            try
            {
                Invoke(eh);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the quality labels from one position fix. The satellites-in-view label uses only
        /// TrackNum[0].
        /// </summary>
        private void Position_GetNewData(GpsPoint m)
        {
            var rs = new EventHandler((sender, e) =>
            {
                lbSolutiontype.Text = Info.TypeToExplaination((int) m.PositionType);
                lbSatinview.Text = m.TrackNum[0].ToString();
                lbSatinCommon.Text = m.SharedNum.ToString();
                lbHrms.Text = m.HRms.ToString("F02");
                var vvx = m.XRms;
                var vvy = m.YRms;
                // lbVrms shows the square root of XRms squared plus YRms squared; for example, 0.3
                // and 0.4 give 0.50.
                var vx = vvx * vvx + vvy * vvy;
                vx = Math.Sqrt(vx);
                lbVrms.Text = vx.ToString("F02");
                lbLatency.Text = m.log.ToString();
            });

            try
            {
                Invoke(rs);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the .SNRStat folder under the project path if needed and opens a new file named
        /// from txtFile with a .txt extension. If that file already exists it warns and leaves
        /// snrWriter null, which makes btnStart_Click abort.
        /// </summary>
        private void IniSNRInfoStream()
        {
            var projPath = Document.EnvironmentSet.ProjectPath + "\\.SNRStat\\";

            if (!System.IO.Directory.Exists(projPath))
                System.IO.Directory.CreateDirectory(projPath);
            var fi = new System.IO.FileInfo(projPath + "\\" + txtFile.Text + ".txt");
            snrWriter = null;
            if (fi.Exists)
            {
                MessageBox.Show(Resources.strFileExist);
                return;
            }
            else
            {
                snrWriter = new System.IO.StreamWriter(fi.Create());
                snrWriter.WriteLine(FirstLine);
            }
        }

        /// <summary>
        /// Writes one line per satellite per batch, all stamped with the current GPS time to three
        /// decimals. It relies on snrWriter being open, which holds because isRecordSNR is set only
        /// after the writer is created.
        /// </summary>
        private void RecordSatInfo(satellite sat)
        {
            snrWriter.WriteLine(StrWriteFmt2, Document.GpsMsg.Time.Data.ToString("F3"), sat.Prn, sat.Azimuth, sat.Elevation, sat.SignalToNoiseL1, sat.SignalToNoiseL2);
        }

        /// <summary>
        /// Keyboard shortcuts: A resets the antenna, R resets RTK, C sets the cutoff and Escape
        /// cancels.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btResetAntenna, Keys.A, btResetAntenna_Click);
            AddKey(btResetRTK, Keys.R, btResetRTK_Click);
            AddKey(btSetEcutoff, Keys.C, btSetEcutoff_Click);
            AddKey(btCancel, Keys.Escape, btCancel_Click);
        }

        private string FirstLine { get; set; }

        /// <summary>
        /// PRN is written as an integer; azimuth, elevation and both SNR values are written with
        /// four decimals.
        /// </summary>
        const string StrWriteFmt2 = "GPS Time={0},PRN={1:D},HeadingMeas={2:F04},ElevationMeas={3:F04},CN0={4:F04},CN1={5:F04}";
        /// <summary>
        /// Toggles SNR recording. The connection check runs on start only; the file name check
        /// runs on both start and stop.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!isRecordSNR && !Document.Gps.IsConnected && !Document.Gps.IsDemo)
            {
                MessageBox.Show(Resources.Txt_Gps_Info_NotConnect);
                return;
            }

            // Rejects a blank name or one containing any of the characters \ / : * ? < > |.
            if (txtFile.Text.Trim() == string.Empty || txtFile.Text.IndexOfAny(@"\/:*?<>|".ToCharArray()) != -1)
            {
                MessageBox.Show(Resources.strInvalidFileName);
                return;
            }

            if (isRecordSNR)
            {
                // Stopping closes the file and makes the name editable again.
                snrWriter.Close();
                isRecordSNR = false;
                btnStart.Text = Resources.strStart;
                lblPrompt.Text = Resources.strWaiting;
                txtFile.ReadOnly = false;
            }
            else
            {
                // Starting keeps the name read-only until recording stops, so the file being
                // written cannot be renamed from the form.
                IniSNRInfoStream();
                if (snrWriter == null)
                    return;
                isRecordSNR = true;
                btnStart.Text = Resources.strStop;
                lblPrompt.Text = Resources.strRecording;
                txtFile.ReadOnly = true;
            }
        }
    }
}
