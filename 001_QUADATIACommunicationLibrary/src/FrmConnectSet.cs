/*
 * Lets the user pick a handheld device, a connection type, a port, a baud rate and a receiver
 * type, keeps them as one line in HPCC.cfg, and builds a DallaRia receiver from them. The
 * constructor loads the file, or falls back to defaults, then fills the boxes and restores the
 * saved choices. Changing the selection cascades: device to connection type, and connection type
 * to the port list. OK parses the boxes, saves the file, builds NewGps and sets DialogResult. When
 * the file parsed cleanly, the constructor confirms on its own and the dialog need not be shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;
using QUADATIA.CommunicationLibrary;

namespace QUADATIA.CommunicationLibrary {
    public partial class FrmConnectSet : System.Windows.Forms.Form {
        /// <summary>
        /// 上级窗体
        /// </summary>
        public Form parentForm;

        /// <summary>
        /// 已经显示过
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// 新的手簿
        /// </summary>
        public DallaRia NewGps;

        /// <summary>
        /// 可选手簿
        /// </summary>
        private readonly string[] names = new string[]{
            QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_CR2,
            QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_cr3,
            QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_General
        };
        /// <summary>
        /// Device name, saved as the first config field. The constructor matches it against names
        /// to select cbHpc, and RefreshHpc and the connect-type handler compare it to resource
        /// strings.
        /// </summary>
        private string usingName = QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_CR2;

        /// <summary>
        /// 当前通讯方式
        /// </summary>
        private GpsCfg.CommType usingCT = GpsCfg.CommType.BlueTooth_Q5;
        /// <summary>
        /// Baud and port are saved as plain integers. The constructor selects them by their string
        /// form, so a value with no matching item leaves that box at index -1.
        /// </summary>
        private int usingBaudRate = 19200;
        private int usingPort = 1;
        /// <summary>
        /// GetGps passes both receiver types to the factory, and isQuadatiaType decides which one
        /// the user picked.
        /// </summary>
        private GpsCfg.OEM_Type usingOemType;
        private GpsCfg.QUADATIA_Type usingQuadatiaType;
        /// <summary>
        /// Selects which of usingQuadatiaType and usingOemType decides the device. It is saved as 1
        /// or 0.
        /// </summary>
        private bool isQuadatiaType = true;
        /// <summary>
        /// 当前设备图片
        /// </summary>
        private Bitmap hpcImage;
        /// <summary>
        /// Full path of HPCC.cfg, built in the constructor before LoadConfig reads it; SaveConfig
        /// writes to the same path.
        /// </summary>
        private string configPath = string.Empty;
        private string hpcDescription = string.Empty;
        private string appPath = string.Empty;

        /// <summary>
        /// 是否显示窗体,首次显示
        /// </summary>
        public bool isShowDialog = true;

        public FrmConnectSet(Form pForm) {
            InitializeComponent();
            parentForm = pForm;

            //执行程序目录
            // The settings file sits in the program folder.
            appPath = configPath = QUADATIA_IO.CurrentPath;
            // Plain concatenation, so CurrentPath must already end with a separator for the file
            // to sit inside the program folder.
            configPath += "HPCC.cfg";
            FileInfo fi = new FileInfo(appPath);
            appPath = fi.Directory.FullName;

            //加载配置
            LoadConfig();

            //窗口初始化
            for (int i = 0; i < names.Length; i++) cbHpc.Items.Add(names[i]);
            foreach (string str in GpsCfg.QUADATIA_Type_String) cbOEM.Items.Add(str);
            // The handlers are attached only after the lists are filled, so filling them raises
            // nothing. Setting cbHpc.SelectedIndex below is the first event that fires.
            cbConnectType.SelectedIndexChanged += new EventHandler(cbConnectType_SelectedIndexChanged);
            cbHpc.SelectedIndexChanged += new EventHandler(cbHpc_SelectedIndexChanged);
            //载入当前状态
            GpsCfg.CommType tempCT = usingCT;
            int tempPort = usingPort;
            // A saved name not in names gives -1 and leaves no device selected, so RefreshHpc then
            // reads an empty cbHpc.Text.
            cbHpc.SelectedIndex = Array.IndexOf(names, usingName);
            usingCT = tempCT;
            RefreshHpc((int)tempCT);
            //在这里控制OEM
            try {
                // cbOEM layout is the Quadatia types, then one extra slot, then OEM types, so OEM
                // value k sits at QUADATIA_Type_String.Length + 1 + k, e.g. with 5 Quadatia entries,
                // OEM 2 is index 8. An index past the list throws, and the catch selects the first
                // entry.
                if (isQuadatiaType) cbOEM.SelectedIndex = Array.IndexOf(GpsCfg.Quadatia_Types, usingQuadatiaType);
                else cbOEM.SelectedIndex = (int)usingOemType + GpsCfg.QUADATIA_Type_String.Length + 1;
            } catch {
                // An empty list gets -1, because index 0 would throw.
                cbOEM.SelectedIndex = cbOEM.Items.Count > 0 ? 0 : -1;
            }

            cbBaudrate.SelectedIndex = cbBaudrate.Items.IndexOf(usingBaudRate.ToString());
            // The connect-type handler filled cbPort with 1 to 17, so a saved port of 18 or more
            // finds no item.
            cbPort.SelectedIndex = cbPort.Items.IndexOf(tempPort.ToString());
            //不显示连接菜单
            if(!isShowDialog) btnOK_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Shapes the window only when there is a parent: borderless on Windows CE, a fixed frame
        /// elsewhere. In both cases it takes the parent's place, so it appears to replace the
        /// parent.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            if (parentForm != null) {
                if (Environment.OSVersion.Platform == PlatformID.WinCE) {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.ControlBox = false;
                } else {
                    // The form is hidden while its border style changes, and its visibility is
                    // then put back as it was.
                    bool visible = this.Visible;
                    this.Visible = false;
                    this.FormBorderStyle = FormBorderStyle.FixedSingle;
                    this.ControlBox = true;
                    this.MaximizeBox = false;
                    this.MinimizeBox = true;
                    this.Visible = visible;
                }
                this.Location = parentForm.Location;
                this.Size = parentForm.Size;
            }
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e) {
            // inited makes sure only the first activation hides the parent; later activations
            // leave it alone.
            if (!inited) {
                inited = true;
                parentForm.Hide();
            }
            base.OnActivated(e);
        }

        /// <summary>
        /// Moves the parent to wherever the dialog was dragged, then shows it, so the parent
        /// reappears in the same place.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            if (parentForm != null) {
                parentForm.Location = this.Location;
                parentForm.Show();
            }
            base.OnClosing(e);
        }

        public void LoadConfig() {
            LoadConfig(configPath);
        }

        public void LoadConfig(string path) {
            // With no file, the receiver becomes Quadatia V8 / NovAtel with platform defaults, and
            // isShowDialog is set to true so the user must confirm.
            if (!File.Exists(path)) {
                isQuadatiaType = true;
                usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                usingOemType = GpsCfg.OEM_Type.NovAtel;
                DefaultHpcConfig();
                isShowDialog = true;
                return;
            }
            try{
                using (StreamReader hpc = File.OpenText(path)) {
                    // File layout is one line of seven space-separated fields: name, OEM,
                    // CommType, baud, port, Quadatia type, 1 or 0. A name containing a space shifts
                    // the fields. An empty file or a short line throws and lands in the catch.
                    string[] hpcSet = hpc.ReadLine().Split(" ".ToCharArray());
                    usingName = hpcSet[0];
                    usingOemType = (GpsCfg.OEM_Type)int.Parse(hpcSet[1]);
                    usingCT = (GpsCfg.CommType)int.Parse(hpcSet[2]);
                    usingBaudRate = int.Parse(hpcSet[3]);
                    usingPort = int.Parse(hpcSet[4]);
                    usingQuadatiaType = (GpsCfg.QUADATIA_Type)int.Parse(hpcSet[5]);
                    isQuadatiaType = hpcSet[6] == "1";
                    hpc.Close();
                }
                // Reached only when all seven fields parsed; the constructor then confirms without
                // showing the dialog.
                isShowDialog = false;
            } catch {
                // A failure leaves isShowDialog unchanged, so on the constructor's call it keeps
                // its initial true and the dialog is shown.
                isQuadatiaType = true;
                usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                usingOemType = GpsCfg.OEM_Type.NovAtel;
                usingBaudRate = 19200;
                DefaultHpcConfig();
            }
        }

        /// <summary>
        /// Sets only the name, the connection and the port; the callers set baud and the receiver
        /// types. On Windows CE the choice depends on which folder exists on the storage card.
        /// Elsewhere it is CR2 on serial port 1.
        /// </summary>
        public void DefaultHpcConfig() {
            if (Environment.OSVersion.Platform == PlatformID.WinCE) {
                if (Directory.Exists(@"Storage Card\CR200")) {
                    usingName = QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_cr3;
                    usingCT = GpsCfg.CommType.BlueTooth_IC;
                    usingPort = 1;
                } else if (Directory.Exists(@"Storage Card\SMART200")) {
                    usingName = QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_Q5;
                    usingCT = GpsCfg.CommType.BlueTooth_Q5;
                    // A QSeriesType not listed here leaves usingPort at its earlier value.
                    switch (ZCore.Instance.QSeriesType) {
                        case ZCore.QType.QSeries:
                        case ZCore.QType.Q5B:
                            usingPort = 5;
                            break;
                        case ZCore.QType.Q1A:
                        case ZCore.QType.Q1B:
                            usingPort = 3;
                            break;
                        case ZCore.QType.QM1:
                        case ZCore.QType.QM3:
                        case ZCore.QType.QM3P:
                        case ZCore.QType.IH10:
                            usingPort = 2;
                            break;
                    }
                } else {
                    usingName = QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_Psion2;
                    usingCT = GpsCfg.CommType.Serial;
                    usingPort = 1;
                }
            } else {
                usingName = QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_CR2;
                usingCT = GpsCfg.CommType.Serial;
                usingPort = 1;
            }//end if
        }

        public void SaveConfig() {
            SaveConfig(configPath);
        }
        /// <summary>
        /// Overwrites the file with the seven fields in the order LoadConfig reads them, so the two
        /// must change together. Enums are written as their integer values.
        /// </summary>
        public void SaveConfig(string path) {
            StreamWriter hpc = File.CreateText(path);
            hpc.WriteLine(
                usingName + " " +
                ((int)usingOemType).ToString() + " " +
                ((int)usingCT).ToString() + " " +
                usingBaudRate.ToString() + " " +
                usingPort.ToString() + " " +
                ((int)usingQuadatiaType).ToString() + " " +
                (isQuadatiaType ? "1" : "0")
            );
            hpc.Close();
        }

        /// <summary>
        /// Draws the device image over the bounds of picImage, on top of the form background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
            base.OnPaintBackground(e);
            if (hpcImage == null) return;
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            //特定颜色同背景，不绘制
            ia.SetColorKey(hpcImage.GetPixel(0, 0), hpcImage.GetPixel(0, 0));
            e.Graphics.DrawImage(hpcImage,
                new Rectangle(picImage.Left, picImage.Top, picImage.Width, picImage.Height),
                0, 0,
                hpcImage.Width, hpcImage.Height,
                GraphicsUnit.Pixel, ia);
        }

        private void cbHpc_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshHpc(-1);
        }

        /// <summary>
        /// Takes the device from cbHpc.Text, then sets the image, the description and the
        /// connection list for it.
        /// </summary>
        private void RefreshHpc(int type) {
            usingName = cbHpc.Text;
            cbConnectType.Items.Clear();
            if (usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_General) {
                hpcImage = QUADATIA.CommunicationLibrary.Properties.Resources.HPC_General;
                hpcDescription = QUADATIA.CommunicationLibrary.Properties.Resources.Txt_HPC_General;
                // Each known device offers a single connection entry. Selecting index 0 raises
                // cbConnectType_SelectedIndexChanged, which fills cbPort.
                cbConnectType.Items.Add(GpsCfg.CommType_String[1]);
                cbConnectType.SelectedIndex = 0;
            } else if (usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_CR2) {
                hpcImage = QUADATIA.CommunicationLibrary.Properties.Resources.HPC_VELRAVO;
                hpcDescription = QUADATIA.CommunicationLibrary.Properties.Resources.Txt_HPC_CR2;
                cbConnectType.Items.Add(GpsCfg.CommType_String[1]);
                cbConnectType.SelectedIndex = 0;
            } else if (usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_cr3) {
                hpcImage = QUADATIA.CommunicationLibrary.Properties.Resources.HPC_VELRAVO;
                hpcDescription = QUADATIA.CommunicationLibrary.Properties.Resources.Txt_HPC_cr3;
                cbConnectType.Items.Add(GpsCfg.CommType_String[1]);
                cbConnectType.SelectedIndex = 0;
            }
            // An unmatched name keeps hpcImage and hpcDescription from the previous call and
            // leaves the connection list empty.
            tbDescription.Text = hpcDescription;
            picImage.Image = hpcImage;
            this.Invalidate();
        }

        private void cbConnectType_SelectedIndexChanged(object sender, EventArgs e) {
            cbPort.Items.Clear();
            //串口
            if (usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_General
                || usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_CR2
                || usingName == QUADATIA.CommunicationLibrary.Properties.Resources.Str_HPC_cr3) {
                usingCT = GpsCfg.CommType.Serial;
                // Adds ports 1 to 17, since i stops before 18, then one text entry. Choosing that
                // entry makes int.Parse in btnOK_Click throw, so OK falls back to the defaults.
                for (int i = 1; i < 18; i++) cbPort.Items.Add(i.ToString());
                cbPort.Items.Add(QUADATIA.CommunicationLibrary.Properties.Resources.Txt_HPC_1);
            }

            if(cbPort.Items.Count > 0)
                cbPort.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns the current selections into saved settings and a configured NewGps. It is also
        /// called directly from the constructor when the saved file was read cleanly.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // The slot right after the Quadatia types is not a device, so OK does nothing while it
            // is selected.
            if (cbOEM.SelectedIndex == GpsCfg.Quadatia_Types.Length) return;
            try {
                // The fallback runs when either parse fails, or when cbOEM is at -1 and reaches
                // Quadatia_Types[-1]. The defaults it sets are still saved and used to build
                // NewGps.
                usingBaudRate = int.Parse(cbBaudrate.Text);
                usingPort = int.Parse(cbPort.Text);
                // Indices past the extra slot map back to OEM_Type by subtracting the Quadatia
                // count and one, the inverse of the constructor's layout.
                if (cbOEM.SelectedIndex > GpsCfg.QUADATIA_Type_String.Length) {
                    isQuadatiaType = false;
                    usingQuadatiaType = GpsCfg.QUADATIA_Type.unknow;
                    usingOemType = (GpsCfg.OEM_Type)(cbOEM.SelectedIndex - GpsCfg.Quadatia_Types.Length - 1);
                } else {
                    isQuadatiaType = true;
                    usingQuadatiaType = GpsCfg.Quadatia_Types[cbOEM.SelectedIndex];
                    // The OEM type is derived from the Quadatia type, so both saved fields agree.
                    usingOemType = GpsCfg.ToOemType(usingQuadatiaType);
                }
                isShowDialog = false;
            } catch {
                isQuadatiaType = true;
                usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                usingOemType = GpsCfg.OEM_Type.NovAtel;
                usingBaudRate = 19200;
                DefaultHpcConfig();
            }
            // The file is written on every OK, including the fallback path, so the next LoadConfig
            // reads these values.
            SaveConfig();
            // GetGps builds the receiver from the three type fields; the port, connection and baud
            // are then set on the new object.
            this.NewGps = GetGps();
            this.NewGps.CommPort = this.usingPort;
            this.NewGps.CommunicationBy = this.usingCT;
            //连接之前设置波特率
            this.NewGps.Baudrate = usingBaudRate;
            this.NewGps.HpcName = usingName;

            // Tells the caller to read NewGps; for a modal dialog this also closes it.
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Cancel leaves NewGps and the config file untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The factory picks the receiver class from the Quadatia type, the connection type and the
        /// OEM type as they stand now.
        /// </summary>
        public DallaRia GetGps() {
            DallaRia tmp;
            tmp = DallaRiaFactory.CreateDallaRia(usingQuadatiaType, usingCT, usingOemType);
            return tmp;
        }

        /// <summary>
        /// Shows the help text for the cbHpc index; any index without a case shows nothing.
        /// </summary>
        private void btnHelpPort_Click(object sender, EventArgs e) {
            switch (cbHpc.SelectedIndex) {
                case 1:
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Recon2);
                    break;
                case 3:
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Psion2);
                    break;
                case 4:
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Dophin9500_1);
                    break;
                case 6:
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Q5);
                    break;
                default:
                    break;
            }//end switch
        }
    }
}
