/*
 * Settings panel for the handheld's link to a receiver. The constructor loads the saved line or
 * platform defaults, fills the handheld and receiver-type lists, and then selects the saved
 * handheld. That selection fires a cascade: RefreshHpc rebuilds the link list and selects its only
 * entry, which in turn rebuilds the port list and resets usingCT to Serial. This is why saved
 * values are captured before the cascade and put back after it. SaveData and btnOK_Click read the
 * selections back into the using* fields, write them with SaveConfig, and build NewGps through
 * DallaRiaFactory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Settings panel that saves device, board, link, baud rate and port as one line in
    /// connectionset.ini and builds the matching DallaRia.
    /// </summary>
    public class ctlConnectSet : UserControl, SaveData
    {
        public ctlConnectSet()
        {
            InitializeComponent();

            //获取程序路径          
            // The settings file sits in the program folder.
            this.appPath = QUADATIA_IO.CurrentPath;
            // configPath is built from the raw program path before appPath below is replaced with
            // the directory's full name, so the file path does not depend on that change.
            this.configPath = this.appPath + "connectionset.ini";

            FileInfo fi = new FileInfo(this.appPath);
            this.appPath = fi.Directory.FullName;

            //加载配置文件
            this.LoadConfig();

            for (int i = 0; i < this.names.Length; i++)
                this.cbHpc.Items.Add(this.names[i]);

            foreach (string s in GpsCfg.QUADATIA_Type_String)
                this.cbOEM.Items.Add(s);

            // The handlers are attached after both lists are filled but before the saved handheld
            // is selected, so that selection runs RefreshHpc and the port rebuild.
            this.cbConnectType.SelectedIndexChanged += new EventHandler(cbConnectType_SelectedIndexChanged);
            this.cbHpc.SelectedIndexChanged += new EventHandler(cbHpc_SelectedIndexChanged);

            GpsCfg.CommType _commType = this.usingCT;
            int _port = this.usingPort;
            // A saved name outside names gives -1. The RefreshHpc call below then reads empty
            // text, matches no case, and leaves the link and port lists empty.
            this.cbHpc.SelectedIndex = new List<string>(this.names).IndexOf(this.usingName);
            this.RefreshHpc((int)_commType);
            // The cascade has set usingCT to Serial; putting the loaded link back keeps a saved
            // Bluetooth or Q5 link.
            this.usingCT = _commType;
            try
            {
                // The cbOEM index layout is: board types first, then one separator slot, then OEM
                // types. This relies on Quadatia_Types and QUADATIA_Type_String having the same
                // length and order.
                if (this.isQuadatiaType)
                    this.cbOEM.SelectedIndex = new List<GpsCfg.QUADATIA_Type>(GpsCfg.Quadatia_Types).IndexOf(this.usingQuadatiaType);
                else
                    this.cbOEM.SelectedIndex = (int)this.usingOemType + GpsCfg.QUADATIA_Type_String.Length + 1;
            }
            catch
            {
                // An out-of-range index throws from SelectedIndex, so the first receiver type is
                // shown instead, or none if the list is empty.
                this.cbOEM.SelectedIndex = this.cbOEM.Items.Count > 0 ? 0 : -1;
            }
            // A saved baud rate that matches none of the four resource entries gives -1, which
            // leaves no rate selected.
            this.cbBaudrate.SelectedIndex = this.cbBaudrate.Items.IndexOf(this.usingBaudRate.ToString());
            // This uses the port captured before the selection cascade cleared and refilled
            // cbPort; a saved Bluetooth link shows the Bluetooth entry.
            this.cbPort.SelectedIndex = this.cbPort.Items.IndexOf(this.usingCT == GpsCfg.CommType.BlueTooth ? "Bluetooth" : _port.ToString());
        }

        #region 成员

        /// <summary>
        /// These are the entries shown in cbHpc. RefreshHpc and the port rebuild switch on these
        /// exact strings, so a renamed entry loses its link and port lists.
        /// </summary>
        readonly string[] names = { "HPC-Q5105", "HPC-Recon", "HPC-Unknow" };
        /// <summary>
        /// These defaults hold until LoadConfig runs. A missing file keeps the 19200 baud rate,
        /// because only the catch path resets it.
        /// </summary>
        string usingName = "HPC-Q5105";
        GpsCfg.CommType usingCT = GpsCfg.CommType.BlueTooth_Q5;
        int usingBaudRate = 19200, usingPort = 1;
        bool isQuadatiaType = true;
        GpsCfg.OEM_Type usingOemType;
        GpsCfg.QUADATIA_Type usingQuadatiaType;

        string configPath = string.Empty;
        string hpcDescription = string.Empty;
        string appPath = string.Empty;

        public Form parentForm;
        private bool inited = false;
        /// <summary>
        /// Device built by the last SaveData or btnOK_Click that got past the file write; it is
        /// null until then.
        /// </summary>
        public DallaRia NewGps;
        #endregion

        #region 配置文件处理

        public void LoadConfig()
        {
            LoadConfig(this.configPath);
        }

        public void LoadConfig(string path)
        {
            // With no file, only the receiver types and the handheld defaults are set; the baud
            // rate keeps its current value.
            if (!File.Exists(path))
            {
                this.isQuadatiaType = true;
                this.usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                this.usingOemType = GpsCfg.OEM_Type.NovAtel;
                this.DefaultHpcConfig();
                return;
            }
            StreamReader sr = null;
            try
            {
                sr = File.OpenText(path);
                // Line format: name,oemType,commType,baud,port,quadatiaType,1|0. An empty file or
                // fewer than seven fields throws and is caught. Enum casts accept any integer, and
                // anything other than "1" in the last field counts as false.
                string[] str = sr.ReadLine().Split(',');
                this.usingName = str[0];
                this.usingOemType = (GpsCfg.OEM_Type)int.Parse(str[1]);
                this.usingCT = (GpsCfg.CommType)int.Parse(str[2]);
                this.usingBaudRate = int.Parse(str[3]);
                this.usingPort = int.Parse(str[4]);
                this.usingQuadatiaType = (GpsCfg.QUADATIA_Type)int.Parse(str[5]);
                this.isQuadatiaType = str[6] == "1";
                sr.Close();
            }
            catch
            {
                // Any read or parse failure lands here. Fields parsed before the failing one stay
                // set unless this block or DefaultHpcConfig overwrites them, for example usingPort
                // under a Q5 series type that has no case.
                this.isQuadatiaType = true;
                this.usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                this.usingOemType = GpsCfg.OEM_Type.NovAtel;
                this.usingBaudRate = 19200;
                this.DefaultHpcConfig();
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        public void DefaultHpcConfig()
        {
            // Picks the handheld name, link and port from the platform and the folders present. On
            // Windows CE, one system folder selects the Recon profile and another selects the Q5
            // profile. Anything else, including desktop Windows, falls back to HPC-Unknow on
            // serial port 1.
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                if (System.IO.Directory.Exists("\\Windows\\TrimbleHPC"))//零售机
                {
                    this.usingName = "HPC-Recon";
                    this.usingCT = GpsCfg.CommType.BlueTooth_IC;
                    this.usingPort = 1;
                }
                else if (System.IO.Directory.Exists("\\QUADATIA\\TRSNet"))//Q5
                {
                    this.usingName = "HPC-Q5105";
                    this.usingCT = GpsCfg.CommType.BlueTooth_Q5;
                    // The Q5 port depends on the device series; for example, Q1A gives port 3. A
                    // series with no case leaves usingPort unchanged.
                    switch (ZCore.Instance.QSeriesType)
                    {
                        case ZCore.QType.QSeries:
                        case ZCore.QType.Q5B:
                            this.usingPort = 5;//把5端口设置为默认端口,前端客户不需做端口选择
                            break;
                        case ZCore.QType.Q1A:
                        case ZCore.QType.Q1B:
                            this.usingPort = 3;
                            break;
                        case ZCore.QType.QM1:
                        case ZCore.QType.QM3:
                        case ZCore.QType.QM3P:
                        case ZCore.QType.IH10:
                            this.usingPort = 2;
                            break;
                    }
                }
                else
                {
                    this.usingName = "HPC-Unknow";
                    this.usingCT = GpsCfg.CommType.Serial;
                    this.usingPort = 1;
                }
            }
            else
            {
                this.usingName = "HPC-Unknow";
                this.usingCT = GpsCfg.CommType.Serial;
                this.usingPort = 1;
            }
        }

        public void SaveConfig()
        {
            SaveConfig(this.configPath);
        }

        public void SaveConfig(string path)
        {
            // Overwrites the file with one line in the field order LoadConfig parses. Write errors
            // are not caught here and reach the caller.
            StreamWriter sw = File.CreateText(path);
            sw.WriteLine(this.usingName + "," +
                ((int)this.usingOemType).ToString() + "," +
                ((int)this.usingCT).ToString() + "," +
                this.usingBaudRate.ToString() + "," +
                this.usingPort.ToString() + "," +
                ((int)this.usingQuadatiaType).ToString() + "," +
                (this.isQuadatiaType ? "1" : "0"));
            sw.Close();
        }
        #endregion

        #region 零售机

        /// <summary>
        /// Image chosen by RefreshHpc and drawn by OnPaintBackground.
        /// </summary>
        Bitmap hpcImage;
        #endregion

        #region 设计绘制控制

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlConnectSet));
            this.cbOEM = new System.Windows.Forms.ComboBox();
            this.cbConnectType = new System.Windows.Forms.ComboBox();
            this.cbBaudrate = new System.Windows.Forms.ComboBox();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbHpc = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbOEM
            // 
            resources.ApplyResources(this.cbOEM, "cbOEM");
            this.cbOEM.Name = "cbOEM";
            // 
            // cbConnectType
            // 
            resources.ApplyResources(this.cbConnectType, "cbConnectType");
            this.cbConnectType.Name = "cbConnectType";
            // 
            // cbBaudrate
            // 
            this.cbBaudrate.Items.Add(resources.GetString("cbBaudrate.Items"));
            this.cbBaudrate.Items.Add(resources.GetString("cbBaudrate.Items1"));
            this.cbBaudrate.Items.Add(resources.GetString("cbBaudrate.Items2"));
            this.cbBaudrate.Items.Add(resources.GetString("cbBaudrate.Items3"));
            resources.ApplyResources(this.cbBaudrate, "cbBaudrate");
            this.cbBaudrate.Name = "cbBaudrate";
            // 
            // cbPort
            // 
            resources.ApplyResources(this.cbPort, "cbPort");
            this.cbPort.Name = "cbPort";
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbDescription
            // 
            resources.ApplyResources(this.tbDescription, "tbDescription");
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ReadOnly = true;
            // 
            // picImage
            // 
            resources.ApplyResources(this.picImage, "picImage");
            this.picImage.Name = "picImage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbHpc
            // 
            resources.ApplyResources(this.cbHpc, "cbHpc");
            this.cbHpc.Name = "cbHpc";
            // 
            // ctlConnectSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cbOEM);
            this.Controls.Add(this.cbConnectType);
            this.Controls.Add(this.cbBaudrate);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbHpc);
            this.Name = "ctlConnectSet";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbOEM;
        private System.Windows.Forms.ComboBox cbConnectType;
        private System.Windows.Forms.ComboBox cbBaudrate;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbHpc;
        #endregion

        public bool SaveData(ref object ob)
        {
            // Returns false and saves nothing when the separator slot between board and OEM types
            // is selected. Otherwise it returns true even after a parse failure, because the catch
            // substitutes defaults, which are then saved.
            if (cbOEM.SelectedIndex == GpsCfg.Quadatia_Types.Length)
            {
                return false;
            }
            try
            {
                usingBaudRate = int.Parse(this.cbBaudrate.Text);
                ReadPort();
                // Example: with N board types, index N+3 gives OEM_Type 2 (N+3-N-1). No selection
                // (-1) falls into the else branch, where Quadatia_Types[-1] throws and the
                // defaults apply.
                if (this.cbOEM.SelectedIndex > GpsCfg.QUADATIA_Type_String.Length)
                {
                    isQuadatiaType = false;
                    usingQuadatiaType = GpsCfg.QUADATIA_Type.unknow;
                    usingOemType = (GpsCfg.OEM_Type)(cbOEM.SelectedIndex - GpsCfg.Quadatia_Types.Length - 1);
                }
                else
                {
                    isQuadatiaType = true;
                    usingQuadatiaType = GpsCfg.Quadatia_Types[cbOEM.SelectedIndex];
                    // Board types also carry their matching OEM type, so both fields are set
                    // whichever branch runs.
                    usingOemType = GpsCfg.ToOemType(usingQuadatiaType);
                }
            }
            catch
            {
                // ReadPort may already have changed usingCT or usingPort before the failure.
                // DefaultHpcConfig then overwrites the name, the link and, in most cases, the
                // port.
                this.isQuadatiaType = true;
                this.usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                this.usingOemType = GpsCfg.OEM_Type.NovAtel;
                this.usingBaudRate = 19200;
                this.DefaultHpcConfig();
            }
            // The file is written before the device is built, so a failing write leaves NewGps and
            // ob unchanged.
            SaveConfig();
            // The factory gets the type pair and the link; port, baud rate and handheld name are
            // then set on the returned object.
            this.NewGps = GetGps();
            this.NewGps.CommPort = this.usingPort;
            this.NewGps.CommunicationBy = this.usingCT;
            this.NewGps.Baudrate = this.usingBaudRate;
            this.NewGps.HpcName = this.usingName;
            // The static name is shared by all DallaRia instances, not only NewGps.
            DallaRia.s_HpcName = this.usingName;
            ob = NewGps;
            return true;
        }

        public DallaRia GetGps()
        {
            // For an OEM selection, usingQuadatiaType has been set to unknow, so the factory
            // receives that together with the chosen OEM type.
            return DallaRiaFactory.CreateDallaRia(usingQuadatiaType, usingCT, usingOemType);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.hpcImage == null) return;
            // The top-left pixel's colour is made transparent, and the image is drawn into
            // picImage's rectangle on the panel background.
            ImageAttributes imAttr = new ImageAttributes();
            imAttr.SetColorKey(hpcImage.GetPixel(0, 0), hpcImage.GetPixel(0, 0));
            e.Graphics.DrawImage(hpcImage,
                new Rectangle(this.picImage.Left, this.picImage.Top, this.picImage.Width, this.picImage.Height), 0, 0,
                this.hpcImage.Width, this.hpcImage.Height,
                GraphicsUnit.Pixel,
                imAttr);
        }

        #region 控制触发函数
        private void cbHpc_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshHpc(-1);
        }

        private void RefreshHpc(int type)
        {
            // usingName follows the combo text, so the next port rebuild and the saved line both
            // use this name.
            usingName = this.cbHpc.Text;
            // Clearing the link list and then selecting index 0 of its single entry fires
            // cbConnectType_SelectedIndexChanged, which rebuilds the port list and sets usingCT to
            // Serial.
            this.cbConnectType.Items.Clear();
            switch (usingName)
            {
                case "HPC-Q5105":
                case "HPC-Unknow":
                case "HPC-General":
                    this.hpcImage = Properties.Resources.HPC_General;
                    this.hpcDescription = Properties.Resources.Txt_HPC_General;
                    this.cbConnectType.Items.Add(GpsCfg.CommType_String[(int)GpsCfg.CommType.Serial]);
                    this.cbConnectType.SelectedIndex = 0;
                    break;
                case "HPC-Recon":
                    this.hpcImage = Properties.Resources.HPC_PENTAX;
                    this.hpcDescription = "Pocket PC without OS";
                    this.cbConnectType.Items.Add(GpsCfg.CommType_String[(int)GpsCfg.CommType.Serial]);
                    this.cbConnectType.SelectedIndex = 0;
                    break;
                case "HPC-Psion":
                    this.hpcImage = Properties.Resources.HPC_PENTAX;
                    this.hpcDescription = "PSion2 HPC Company";
                    this.cbConnectType.Items.Add(GpsCfg.CommType_String[(int)GpsCfg.CommType.Serial]);
                    this.cbConnectType.SelectedIndex = 0;
                    break;
            }
            // A name with no case keeps the previous image and description and leaves the link
            // list empty.
            this.tbDescription.Text = this.hpcDescription;
            this.picImage.Image = hpcImage;
            // Invalidate repaints the panel so OnPaintBackground draws the new image.
            this.Invalidate();
        }

        private void cbConnectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every listed name, whatever link was chosen, resets usingCT to Serial and offers
            // ports 1 to 17 followed by Bluetooth; selecting index 0 shows port 1. HPC-Psion has
            // no case here and gets no ports, so a later ReadPort parses empty text and throws.
            this.cbPort.Items.Clear();
            switch (this.usingName)
            {
                case "HPC-Q5105":
                case "HPC-Recon":
                case "HPC-Unknow":
                case "HPC-General":
                    usingCT = GpsCfg.CommType.Serial;
                    for (int i = 1; i < 18; i++)
                        this.cbPort.Items.Add(i.ToString());
                    this.cbPort.Items.Add("Bluetooth");
                    break;
            }
            if (this.cbPort.Items.Count > 0)
                this.cbPort.SelectedIndex = 0;
        }

        private void btnHelpPort_Click(object sender, EventArgs e)
        {
            // Help text is chosen by cbHpc's position, not its text; positions without a case show
            // nothing.
            switch (this.cbHpc.SelectedIndex)
            {
                case 1://recon
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Recon2);
                    break;
                case 3://psion
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Psion2);
                    break;
                case 4://dophin
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Dophin9500_1);
                    break;
                case 6://ranger2
                    MessageBox.Show(QUADATIA.CommunicationLibrary.Properties.Resources.TXT_HPC_Help_Q5);
                    break;
            }
        }

        /// <summary>
        /// The Bluetooth entry that ends the port list picks the Bluetooth link and keeps the port;
        /// a port number picks the serial link again. Other text throws, as int.Parse does.
        /// </summary>
        private void ReadPort()
        {
            if (this.cbPort.Text == "Bluetooth")
                usingCT = GpsCfg.CommType.BlueTooth;
            else
            {
                usingPort = int.Parse(this.cbPort.Text);
                // Only the plain Bluetooth value is switched back; BlueTooth_Q5 or BlueTooth_IC
                // from DefaultHpcConfig stays in place alongside a numeric port.
                if (usingCT == GpsCfg.CommType.BlueTooth)
                    usingCT = GpsCfg.CommType.Serial;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Does the same work as SaveData but reports no result, and it also copies the link
            // into NewGps._commType. On the separator slot it returns without saving.
            if (cbOEM.SelectedIndex == GpsCfg.Quadatia_Types.Length)
            {
                return;
            }
            try
            {
                usingBaudRate = int.Parse(this.cbBaudrate.Text);
                ReadPort();
                if (this.cbOEM.SelectedIndex > GpsCfg.QUADATIA_Type_String.Length)
                {
                    isQuadatiaType = false;
                    usingQuadatiaType = GpsCfg.QUADATIA_Type.unknow;
                    usingOemType = (GpsCfg.OEM_Type)(cbOEM.SelectedIndex - GpsCfg.Quadatia_Types.Length - 1);
                }
                else
                {
                    isQuadatiaType = true;
                    usingQuadatiaType = GpsCfg.Quadatia_Types[cbOEM.SelectedIndex];
                    usingOemType = GpsCfg.ToOemType(usingQuadatiaType);
                }
            }
            catch
            {
                this.isQuadatiaType = true;
                this.usingQuadatiaType = GpsCfg.QUADATIA_Type.V8;
                this.usingOemType = GpsCfg.OEM_Type.NovAtel;
                this.usingBaudRate = 19200;
                this.DefaultHpcConfig();
            }
            SaveConfig();
            this.NewGps = GetGps();
            this.NewGps.CommPort = this.usingPort;
            this.NewGps.CommunicationBy = this.usingCT;
            this.NewGps.Baudrate = this.usingBaudRate;
            this.NewGps.HpcName = this.usingName;
            this.NewGps._commType = this.usingCT;
            DallaRia.s_HpcName = this.usingName;
        }
        #endregion

    }
}
