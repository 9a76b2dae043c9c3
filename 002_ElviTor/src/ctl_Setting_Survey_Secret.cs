/*
 * A settings panel for the shared encryption context at Document.ProjectData.PosConvert.EC.
 * Initialize loads that context from its stored file path when the context is waiting for a load,
 * then UpdateEC copies its fields into the labels and boxes. The user picks an activation file and
 * enters a 24-character code. The activate button passes the displayed GPS and HPC ids and the
 * current GPS date to EC.Active and stores the returned end date. Only a successful activation
 * enables the use toggle, and closing writes L0 back and saves the configuration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using System.IO;
using QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    /// <summary>
    /// CloseCheck is the IClosecheckable member here, and it returns true in every case.
    /// </summary>
    public class ctl_Setting_Survey_Secret : UserControlEx, IClosecheckable
    {
        private IContainer components;
        private ImageButton btnUse;
        private ImageButton btnLoad;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lb1_ModeType;
        private Label lb2_Hpc_ID;
        private Label label6;
        private Label lb3_Gps_ID;
        private Label lb4_Now;
        private Label label9;
        private Label lb5_EndDay;
        private Label label11;
        private QUADATIATextBox tbActiveCode;
        private Label label13;
        private ComboBox cbType;
        private Label label14;
        private QUADATIATextBox tbL0;
        private TextBox tbFilename;
        private ImageButton btnActive;
        private QUADATIAButton btnActiveCode;

        /// <summary>
        /// Cached from EC.FilePath in Initialize and used only there, to test whether the file
        /// exists before loading it.
        /// </summary>
        private string dllPath = string.Empty;

        #region 构造函数
        public ctl_Setting_Survey_Secret()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialize
        /// <summary>
        /// The load must run before UpdateEC so the shown values come from the file. The if/else
        /// below replaces the earlier cbType and tbL0 settings, so those two are editable only in
        /// QUADATIA mode. btnUse is disabled here, but UpdateEC at the end re-enables it when
        /// IsUsing is already true.
        /// </summary>
        protected override void Initialize()
        {
            dllPath = Document.ProjectData.PosConvert.EC.FilePath;
            if (File.Exists(dllPath) && Document.ProjectData.PosConvert.EC.Next == EncryptContext.NextStatus.Load)
            {
                Document.ProjectData.PosConvert.EC.Load(dllPath);
            }

            tbActiveCode.Enabled = File.Exists(dllPath);
            cbType.Enabled = Document.ProjectData.PosConvert.EC.EncryptWith == EncryptContext.EncryptType.QUADATIA;
            tbL0.Enabled = true;

            btnActive.Enabled = true;
            btnUse.Enabled = false;

            if (Document.ProjectData.PosConvert.EC.EncryptWith == EncryptContext.EncryptType.QUADATIA)
            {
                cbType.Enabled = true;
                tbL0.Enabled = true;
            }
            else
            {
                cbType.Enabled = false;
                tbL0.Enabled = false;
            }

            UpdateEC(Document.ProjectData.PosConvert.EC);
        }

        #endregion

        #region CloseCheck
        public bool CloseCheck()
        {
            if (Document.ProjectData.PosConvert.EC.EncryptWith == EncryptContext.EncryptType.QUADATIA)
            {
                // The L0 value is written back only in QUADATIA mode. Closing is never blocked, and the
                // config is saved every time the panel closes.
                Document.ProjectData.PosConvert.EC.quadatia_L0 = tbL0.data;
            }

            Document.EnvironmentSet.SaveConfig();
            return true;
        }
        #endregion

        #region 使用加密系统
        /// <summary>
        /// The new state is the negation of EC.IsUsing, not of the button's own state. The designer
        /// sets ChangeCheckWhenClick to false, so the button does not flip itself. For example,
        /// IsUsing false gives Checked true, then IsUsing true and the on caption.
        /// </summary>
        private void btnUse_Click(object sender, EventArgs e)
        {
            btnUse.Checked = !Document.ProjectData.PosConvert.EC.IsUsing;
            Document.ProjectData.PosConvert.EC.IsUsing = btnUse.Checked;
            UpdateUseButtonState();
        }
        /// <summary>
        /// The images follow EC.IsUsing while the caption follows btnUse.Checked. They match
        /// because every caller sets Checked from IsUsing before calling this.
        /// </summary>
        private void UpdateUseButtonState()
        {
            btnUse.ImageEnabled = Document.ProjectData.PosConvert.EC.IsUsing == true
                ? Properties.Resources.Checked
                : Properties.Resources.UnCheck;

            btnUse.ImageDisabled = Document.ProjectData.PosConvert.EC.IsUsing == true
                ? Properties.Resources.CheckedDisable
                : Properties.Resources.UnCheckDisable;

            btnUse.Text = btnUse.Checked == true ? "加密系统已开启" : "加密系统未开启";
        }
        #endregion

        #region 更新EC
        /// <summary>
        /// 更新EC
        /// </summary>
        /// <param name="ec"></param>
        private void UpdateEC(EncryptContext ec)
        {
            tbActiveCode.Text = ec.ActiveCode;
            tbL0.data = ec.quadatia_L0;


            switch (ec.EncryptWith)
            {
                case EncryptContext.EncryptType.QUADATIA:
                    lb1_ModeType.Text = "ZHD加密模式";
                    break;
                case EncryptContext.EncryptType.SOUTH:
                    lb1_ModeType.Text = "NTS加密模式";
                    break;

                case EncryptContext.EncryptType.NONE:
                default:
                    lb1_ModeType.Text = "未加密";
                    break;
            }

            lb2_Hpc_ID.Text = HpcID;
            lb3_Gps_ID.Text = Document.GpsQuadatiaMsg.Id;
            lb4_Now.Text = Document.GpsMsg.Time.Data.ToString("yyMMdd");
            lb5_EndDay.Text = ec.Datetime_End.ToString("yyMMdd");
            tbFilename.Text = ec.FilePath == string.Empty? "未选择": ec.FilePath;
            btnUse.Checked = ec.IsUsing;
            UpdateUseButtonState();

            Document.ProjectData.PosConvert.EC.FilePath = ec.FilePath;
            // Activation is offered only once the context no longer needs a load. The use toggle
            // stays disabled unless the context is already in use, so a fresh setup has to pass
            // btnActive_Click first.
            btnActive.Enabled = Document.ProjectData.PosConvert.EC.Next != EncryptContext.NextStatus.Load;
            btnUse.Enabled = Document.ProjectData.PosConvert.EC.IsUsing;

        }
        #endregion

        #region HpcID
        /// <summary>
        /// The HPC id is queried only when the GPS reports this one device name. Otherwise HpcID is
        /// empty, and that empty text is what Active later receives from the label.
        /// </summary>
        private bool HpcIDAbility
        {
            get
            {
                return Document.Gps.HpcName == "HPSMART330";
            }
        }

        private string HpcID
        {
            get
            {
                if (HpcIDAbility)
                {
                    string str=string.Empty;
                    // The id comes back through the ref argument. If the call leaves it unset, the
                    // property returns the empty string it started with.
                    BTSerial.TestQ5(ref str);
                    return str;
                }
                return string.Empty;
            }
        }
        #endregion

        #region 载入激活码文件
        /// <summary>
        /// Returns without any message when the dialog is cancelled or the chosen file no longer
        /// exists. After a load, the code box is always editable and the use toggle is disabled
        /// until activation succeeds again.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            FileDialogResult fd = new FileDialogResult();
            var dlgridoz = Document.SelectFile(this, true, "程序激活文件", FileFilter.EncrypFilter, ref fd);

            if (dlgridoz != DialogResult.OK)
            {
                return;
            }
            if (!File.Exists(fd.SelectedFileFullPath))
            {
                return;
            }
            tbFilename.Text = fd.SelectedFileFullPath;
            Document.ProjectData.PosConvert.EC.Load(fd.SelectedFileFullPath);
            tbActiveCode.Enabled = true;
            cbType.Enabled = true;
            tbL0.Enabled = true;

            btnActive.Enabled = true;
            btnUse.Enabled = false;

            if (Document.ProjectData.PosConvert.EC.EncryptWith == EncryptContext.EncryptType.QUADATIA)
            {
                cbType.Enabled = true;
                tbL0.Enabled = true;
            }
            else
            {
                cbType.Enabled = false;
                tbL0.Enabled = false;
            }
        }
        #endregion

        #region 激活
        /// <summary>
        /// The ids come from the labels filled by UpdateEC, not from fresh queries. Active reports
        /// success and fills year, month and day through ref.
        /// </summary>
        private void btnActive_Click(object sender, EventArgs e)
        {
            if (tbActiveCode.Text.Length != 24)
            {
                MessageBox.Show("激活码长度不合法✘！");
                return;
            }
            int year = 0;
            int month = 0;
            int day = 0;
            bool isOpen = Document.ProjectData.PosConvert.EC.Active(lb3_Gps_ID.Text, lb2_Hpc_ID.Text, tbActiveCode.Text, Document.GpsMsg.Time.Data.Year, Document.GpsMsg.Time.Data.Month, Document.GpsMsg.Time.Data.Day, ref year, ref month, ref day);
            // If Active leaves the parts at 0/0/0 or returns an impossible date, the DateTime
            // constructor throws. The end date then falls back to DateTime.MinValue.
            try
            {
                Document.ProjectData.PosConvert.EC.Datetime_End = new DateTime(year, month, day);
            }
            catch
            {
                Document.ProjectData.PosConvert.EC.Datetime_End = DateTime.MinValue;
            }



            // The type list is rebuilt only in QUADATIA mode, so earlier items stay in place in
            // other modes.
            if (Document.ProjectData.PosConvert.EC.EncryptWith == EncryptContext.EncryptType.QUADATIA)
            {
                cbType.Items.Clear();
                foreach (string temp in Document.ProjectData.PosConvert.EC.QuadatiaTypeList)
                {
                    cbType.Items.Add(temp);
                }
                // This needs QuadatiaTypeList to hold at least one entry; with an empty list, setting
                // index 0 throws.
                cbType.SelectedIndex = 0;
            }
            // A failed activation leaves btnUse as it was. It does not disable the button.
            if(isOpen)
            {
                btnUse.Enabled = true;
            }

        }
        #endregion

        #region 查看授权码
        private void btnActiveCode_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// btnUse, btnActive, cbType, tbL0 and tbActiveCode start disabled here, and Initialize and
        /// the handlers turn them on. tbL0 accepts signed doubles of up to 16 characters, while
        /// tbActiveCode takes free text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctl_Setting_Survey_Secret));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lb1_ModeType = new Label();
            this.lb2_Hpc_ID = new Label();
            this.label6 = new Label();
            this.lb3_Gps_ID = new Label();
            this.lb4_Now = new Label();
            this.label9 = new Label();
            this.lb5_EndDay = new Label();
            this.label11 = new Label();
            this.label13 = new Label();
            this.cbType = new ComboBox();
            this.label14 = new Label();
            this.tbFilename = new TextBox();
            this.tbL0 = new QUADATIATextBox();
            this.tbActiveCode = new QUADATIATextBox();
            this.btnLoad = new ImageButton();
            this.btnUse = new ImageButton();
            this.btnActive = new ImageButton();
            this.btnActiveCode = new QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(5, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 20);
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new Point(5, 72);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 20);
            this.label2.Text = "label2";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new Point(5, 92);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 20);
            this.label3.Text = "label3";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // lb1_ModeType
            // 
            this.lb1_ModeType.Location = new Point(81, 72);
            this.lb1_ModeType.Name = "lb1_ModeType";
            this.lb1_ModeType.Size = new Size(124, 20);
            this.lb1_ModeType.Text = "";
            // 
            // lb2_Hpc_ID
            // 
            this.lb2_Hpc_ID.Location = new Point(81, 92);
            this.lb2_Hpc_ID.Name = "lb2_Hpc_ID";
            this.lb2_Hpc_ID.Size = new Size(124, 20);
            this.lb2_Hpc_ID.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new Point(5, 112);
            this.label6.Name = "label6";
            this.label6.Size = new Size(70, 20);
            this.label6.Text = "label6";
            this.label6.TextAlign = ContentAlignment.TopRight;
            // 
            // lb3_Gps_ID
            // 
            this.lb3_Gps_ID.Location = new Point(81, 112);
            this.lb3_Gps_ID.Name = "lb3_Gps_ID";
            this.lb3_Gps_ID.Size = new Size(124, 20);
            this.lb3_Gps_ID.Text = "";
            // 
            // lb4_Now
            // 
            this.lb4_Now.Location = new Point(81, 132);
            this.lb4_Now.Name = "lb4_Now";
            this.lb4_Now.Size = new Size(124, 20);
            this.lb4_Now.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new Point(5, 132);
            this.label9.Name = "label9";
            this.label9.Size = new Size(70, 20);
            this.label9.Text = "label9";
            this.label9.TextAlign = ContentAlignment.TopRight;
            // 
            // lb5_EndDay
            // 
            this.lb5_EndDay.Location = new Point(81, 152);
            this.lb5_EndDay.Name = "lb5_EndDay";
            this.lb5_EndDay.Size = new Size(124, 20);
            this.lb5_EndDay.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new Point(5, 152);
            this.label11.Name = "label11";
            this.label11.Size = new Size(70, 20);
            this.label11.Text = "label11";
            this.label11.TextAlign = ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.Location = new Point(5, 200);
            this.label13.Name = "label13";
            this.label13.Size = new Size(70, 20);
            this.label13.Text = "label13";
            this.label13.TextAlign = ContentAlignment.TopRight;
            // 
            // cbType
            // 
            this.cbType.Enabled = false;
            this.cbType.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.cbType.Location = new Point(81, 199);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(154, 21);
            this.cbType.TabIndex = 14;
            // 
            // label14
            // 
            this.label14.Location = new Point(5, 228);
            this.label14.Name = "label14";
            this.label14.Size = new Size(70, 20);
            this.label14.Text = "label14";
            this.label14.TextAlign = ContentAlignment.TopRight;
            // 
            // tbFilename
            // 
            this.tbFilename.Location = new Point(5, 44);
            this.tbFilename.Name = "tbFilename";
            this.tbFilename.ReadOnly = true;
            this.tbFilename.Size = new Size(230, 23);
            this.tbFilename.TabIndex = 31;
            this.tbFilename.Text = "";
            // 
            // tbL0
            // 
            this.tbL0.CaptionText = "";
            this.tbL0.data = 1.9896753472735356D;
            this.tbL0.Enabled = false;
            this.tbL0.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.tbL0.InputType = QUADATIA.UI.InputType.Double;
            this.tbL0.Location = new Point(81, 225);
            this.tbL0.Max = double.MaxValue;
            this.tbL0.MaxLength = 16;
            this.tbL0.Min = -2147483648D;
            this.tbL0.Name = "tbL0";
            this.tbL0.Sign = true;
            this.tbL0.Size = new Size(154, 20);
            this.tbL0.TabIndex = 16;
            this.tbL0.Text = "";
            // 
            // tbActiveCode
            // 
            this.tbActiveCode.CaptionText = "";
            this.tbActiveCode.data = 0D;
            this.tbActiveCode.Enabled = false;
            this.tbActiveCode.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.tbActiveCode.InputType = QUADATIA.UI.InputType.String;
            this.tbActiveCode.Location = new Point(81, 172);
            this.tbActiveCode.Max = 0D;
            this.tbActiveCode.Min = 0D;
            this.tbActiveCode.Name = "tbActiveCode";
            this.tbActiveCode.Sign = true;
            this.tbActiveCode.Size = new Size(124, 20);
            this.tbActiveCode.TabIndex = 12;
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = Color.FromArgb(192, 224, 255);
            this.btnLoad.BorderColor = Color.Black;
            this.btnLoad.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnLoad.ButtonStyle = ImageButton.ButtonStyleType.ImageAndText;
            this.btnLoad.ChangeCheckWhenClick = true;
            this.btnLoad.Checked = false;
            this.btnLoad.DrawFocusLine = false;
            this.btnLoad.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.btnLoad.ForeColor = Color.FromArgb(0, 0, 0);
            this.btnLoad.ImageAlign = ImageButton.Align.Left;
            this.btnLoad.ImageDisabled = null;
            this.btnLoad.ImageEnabled = (Bitmap)resources.GetObject("btnLoad.ImageEnabled");
            this.btnLoad.ImageSize = new Size(24, 24);
            this.btnLoad.IsCheckButton = false;
            this.btnLoad.Location = new Point(111, 10);
            this.btnLoad.MoveText = true;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.PressedColorForSingleBorder = Color.LightCyan;
            this.btnLoad.Size = new Size(124, 28);
            this.btnLoad.Space = 25;
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Tag = "";
            this.btnLoad.Text = "";
            this.btnLoad.TransparenceImage = true;
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // btnUse
            // 
            this.btnUse.BackColor = Color.FromArgb(192, 224, 255);
            this.btnUse.BorderColor = Color.Black;
            this.btnUse.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnUse.ButtonStyle = ImageButton.ButtonStyleType.ImageAndText;
            this.btnUse.ChangeCheckWhenClick = false;
            this.btnUse.Checked = false;
            this.btnUse.DrawFocusLine = false;
            this.btnUse.Enabled = false;
            this.btnUse.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.btnUse.ForeColor = Color.FromArgb(0, 0, 0);
            this.btnUse.ImageAlign = ImageButton.Align.Left;
            this.btnUse.ImageDisabled = null;
            this.btnUse.ImageEnabled = null;
            this.btnUse.ImageSize = new Size(24, 24);
            this.btnUse.IsCheckButton = true;
            this.btnUse.Location = new Point(125, 254);
            this.btnUse.MoveText = true;
            this.btnUse.Name = "btnUse";
            this.btnUse.PressedColorForSingleBorder = Color.Azure;
            this.btnUse.Size = new Size(110, 32);
            this.btnUse.Space = 10;
            this.btnUse.TabIndex = 0;
            this.btnUse.Tag = "";
            this.btnUse.Text = "";
            this.btnUse.TransparenceImage = true;
            this.btnUse.Click += new EventHandler(this.btnUse_Click);
            // 
            // btnActive
            // 
            this.btnActive.BackColor = Color.FromArgb(192, 224, 255);
            this.btnActive.BorderColor = Color.Black;
            this.btnActive.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnActive.ButtonStyle = ImageButton.ButtonStyleType.ImageOnly;
            this.btnActive.ChangeCheckWhenClick = true;
            this.btnActive.Checked = false;
            this.btnActive.DrawFocusLine = false;
            this.btnActive.Enabled = false;
            this.btnActive.Font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Regular);
            this.btnActive.ForeColor = Color.FromArgb(0, 0, 0);
            this.btnActive.ImageAlign = ImageButton.Align.Center;
            this.btnActive.ImageDisabled = (Bitmap)resources.GetObject("btnActive.ImageDisabled");
            this.btnActive.ImageEnabled = (Bitmap)resources.GetObject("btnActive.ImageEnabled");
            this.btnActive.ImageSize = new Size(24, 24);
            this.btnActive.IsCheckButton = false;
            this.btnActive.Location = new Point(208, 170);
            this.btnActive.MoveText = true;
            this.btnActive.Name = "btnActive";
            this.btnActive.PressedColorForSingleBorder = Color.LightCyan;
            this.btnActive.Size = new Size(27, 27);
            this.btnActive.Space = 1;
            this.btnActive.TabIndex = 46;
            this.btnActive.Tag = "";
            this.btnActive.TransparenceImage = true;
            this.btnActive.Click += new EventHandler(this.btnActive_Click);
            // 
            // btnActiveCode
            // 
            this.btnActiveCode.AsSwitch = false;
            this.btnActiveCode.ButtonBackground = null;
            this.btnActiveCode.ButtonBorder = true;
            this.btnActiveCode.ButtonBorderColor = Color.White;
            this.btnActiveCode.ButtonBorderPressedColor = Color.Black;
            this.btnActiveCode.ButtonBorderWidth = 1;
            this.btnActiveCode.ButtonPressedColor = Color.LightBlue;
            this.btnActiveCode.ButtonTransparanceBackground = true;
            this.btnActiveCode.Checked = false;
            this.btnActiveCode.DialogResult = DialogResult.None;
            this.btnActiveCode.FlatApperance = false;
            this.btnActiveCode.Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Regular);
            this.btnActiveCode.Location = new Point(14, 170);
            this.btnActiveCode.Name = "btnActiveCode";
            this.btnActiveCode.Size = new Size(63, 27);
            this.btnActiveCode.TabIndex = 48;
            this.btnActiveCode.Text = "";
            this.btnActiveCode.Click += new EventHandler(this.btnActiveCode_Click);
            // 
            // ctl_Setting_Survey_Secret
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnActiveCode);
            this.Controls.Add(this.tbFilename);
            this.Controls.Add(this.tbL0);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.tbActiveCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lb4_Now);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lb3_Gps_ID);
            this.Controls.Add(this.lb2_Hpc_ID);
            this.Controls.Add(this.lb1_ModeType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnUse);
            this.Controls.Add(this.btnActive);
            this.Controls.Add(this.lb5_EndDay);
            this.Name = "ctl_Setting_Survey_Secret";
            this.Size = new Size(240, 293);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
