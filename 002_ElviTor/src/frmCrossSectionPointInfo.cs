/*
 * A single reused dialog that collects a cross-section survey point's name, center-point flag and
 * antenna height before the point is recorded. ShowDialog(boss, info) fills the boxes from the
 * Document settings: the next point ID, the family name, the current antenna height and, during a
 * cross survey, the station. Saving checks the required boxes and, for a center point, rejects a
 * station that already has one. It then writes the family name, ID and antenna height back to the
 * Document and closes with OK. The caller reads PointName, Station and IsCenterPoint afterwards.
 * The antenna button opens the antenna manager and refreshes the height and its label.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using ElviTor;
using ElviTor.Properties;
using System.Drawing;



namespace ElviTor
{
    public class frmCrossSectionPointInfo : QUADATIA.UI.Controls.FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbIsCenterPoint;

        private QUADATIA.UI.Controls.QUADATIATextBox tbPointFamilyName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPointID;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCrossSectionStation;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private QUADATIATextBox tbAntennaHeight;
        private Label label6;
        private QUADATIAButton btAntennaHeiht;
        private Label label2;
        private Label label7;

        /// <summary>
        /// Holds the one instance, created on first use of Instance; the constructor is private, so
        /// every caller shares this form.
        /// </summary>
        private static frmCrossSectionPointInfo s_Instance = null;

        #region fields
        public string PointName;
        public double Station;
        public string Datainfo;
        public bool IsCenterPoint;
        #endregion


        #region 可视化设计器生成的代码

        /// 清理所有正在使用的资源。
        /// 如果应释放托管资源，为 true；否则为 false。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossSectionPointInfo));
            this.label4 = new System.Windows.Forms.Label();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsCenterPoint = new System.Windows.Forms.CheckBox();
            this.tbPointFamilyName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPointID = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbCrossSectionStation = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbAntennaHeight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btAntennaHeiht = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbInfo
            // 
            resources.ApplyResources(this.tbInfo, "tbInfo");
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbIsCenterPoint
            // 
            resources.ApplyResources(this.cbIsCenterPoint, "cbIsCenterPoint");
            this.cbIsCenterPoint.Name = "cbIsCenterPoint";
            this.cbIsCenterPoint.CheckStateChanged += new System.EventHandler(this.cbIsCenterPoint_CheckStateChanged);
            // 
            // tbPointFamilyName
            // 
            this.tbPointFamilyName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointFamilyName.CaptionText = "";
            this.tbPointFamilyName.data = 0D;
            resources.ApplyResources(this.tbPointFamilyName, "tbPointFamilyName");
            this.tbPointFamilyName.InputType = QUADATIA.UI.InputType.String;
            this.tbPointFamilyName.Max = 0D;
            this.tbPointFamilyName.Min = 0D;
            this.tbPointFamilyName.Name = "tbPointFamilyName";
            this.tbPointFamilyName.Sign = true;
            this.tbPointFamilyName.Tag = "04140202${ElviTor.Properties.Resources}";
            // 
            // tbPointID
            // 
            this.tbPointID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointID.CaptionText = "";
            this.tbPointID.data = 0D;
            resources.ApplyResources(this.tbPointID, "tbPointID");
            this.tbPointID.InputType = QUADATIA.UI.InputType.Integer;
            this.tbPointID.Max = double.MaxValue;
            this.tbPointID.Min = -2147483648D;
            this.tbPointID.Name = "tbPointID";
            this.tbPointID.Sign = true;
            this.tbPointID.Tag = "04140201${ElviTor.Properties.Resources}";
            // 
            // tbCrossSectionStation
            // 
            this.tbCrossSectionStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCrossSectionStation.CaptionText = "";
            this.tbCrossSectionStation.data = 0D;
            resources.ApplyResources(this.tbCrossSectionStation, "tbCrossSectionStation");
            this.tbCrossSectionStation.InputType = QUADATIA.UI.InputType.String;
            this.tbCrossSectionStation.Max = 0D;
            this.tbCrossSectionStation.Min = 0D;
            this.tbCrossSectionStation.Name = "tbCrossSectionStation";
            this.tbCrossSectionStation.Sign = true;
            this.tbCrossSectionStation.Tag = "04140203${ElviTor.Properties.Resources}";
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
            this.btCancel.Tag = "04130303${Resources}";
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
            this.btOK.Tag = "0413020C${Resources}";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // tbAntennaHeight
            // 
            this.tbAntennaHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaHeight.CaptionText = "";
            this.tbAntennaHeight.data = 0D;
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.InputType = QUADATIA.UI.InputType.Integer;
            this.tbAntennaHeight.Max = double.MaxValue;
            this.tbAntennaHeight.Min = -2147483648D;
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            this.tbAntennaHeight.Sign = true;
            this.tbAntennaHeight.Tag = "04170802${ElviTor.Properties.Resources}";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btAntennaHeiht
            // 
            this.btAntennaHeiht.AsSwitch = false;
            this.btAntennaHeiht.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btAntennaHeiht.ButtonBackground")));
            this.btAntennaHeiht.ButtonBorder = true;
            this.btAntennaHeiht.ButtonBorderColor = System.Drawing.Color.Black;
            this.btAntennaHeiht.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btAntennaHeiht.ButtonBorderWidth = 1;
            this.btAntennaHeiht.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btAntennaHeiht.ButtonTransparanceBackground = true;
            this.btAntennaHeiht.Checked = false;
            this.btAntennaHeiht.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btAntennaHeiht.FlatApperance = false;
            resources.ApplyResources(this.btAntennaHeiht, "btAntennaHeiht");
            this.btAntennaHeiht.Name = "btAntennaHeiht";
            this.btAntennaHeiht.Click += new System.EventHandler(this.btAntennaHeiht_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // frmCrossSectionPointInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btAntennaHeiht);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbAntennaHeight);
            this.Controls.Add(this.tbCrossSectionStation);
            this.Controls.Add(this.tbPointID);
            this.Controls.Add(this.tbPointFamilyName);
            this.Controls.Add(this.cbIsCenterPoint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCrossSectionPointInfo";
            this.ResumeLayout(false);
        }
        #endregion

        #region override
        public static frmCrossSectionPointInfo Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    // Because KeepWhenClosing is set, the same form is shown again on later calls
                    // instead of being rebuilt.
                    s_Instance = new frmCrossSectionPointInfo(); 
                }
                return s_Instance;
            }
        }

        public DialogResult ShowDialog(System.Windows.Forms.Control boss, string info)
        {
            this.Boss = boss;
            this.tbInfo.Text = info;
            // The suggested ID is one past the last stored ID; a stored 12 shows 13.
            this.tbPointID.Text = (Document.SurveySet.PointID + 1).ToString();
            this.tbPointFamilyName.Text = Document.SurveySet.PointFamilyName;
            tbAntennaHeight.Text = Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("F3");

            IsCenterPoint = false;
            cbIsCenterPoint.Checked = false;

            // Outside a cross survey the station box keeps whatever text it had from the last
            // showing, since the form is reused.
            if (Document.MySet.IsDoingCrossSurvey)
            {
                this.tbCrossSectionStation.Text = Document.MySet.RoadCrossSectionSurveyStation.ToString();
            }

            // The check box is cleared again after the station is filled.
            cbIsCenterPoint.Checked = false;

            return base.ShowDialog();
        }

        private frmCrossSectionPointInfo()
        {
            // Windows 窗体设计器支持所必需的
            InitializeComponent();

            this.KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The antenna label is rewritten only for zh-CN, to say whether the current antenna is
            // the base or the rover.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
            {
                label6.Text = "天线高(" + (Document.EnvironmentSet.AntCurrent.Isbase ? "基准站)：" : "流动站)：");
            }
        }

        #endregion

        #region events

        //事  件：保存
        private void btSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The point ID box may be empty, but height, family name and station must not be.
                if (tbAntennaHeight.Text == ""
                    || tbPointFamilyName.Text == ""
                    || tbCrossSectionStation.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show(Resources.Msg_InvalidInput);
                    return;
                }

                //  准备名称
                this.PointName = tbPointFamilyName.Text + tbPointID.Text;

                // The station comes from the Document setting, not from the station box, which
                // only has to be non-empty.
                this.Station = Document.MySet.RoadCrossSectionSurveyStation;

                this.IsCenterPoint = cbIsCenterPoint.Checked;

                if (IsCenterPoint == true)
                {
                    foreach (CrossSectionPoint cp in Document.ProjectData.ListCrossSection)
                    {
                        // A center point is one whose DistanceOfCenter is 0; it is compared to
                        // this station by exact equality.
                        if (cp.DistanceOfCenter == 0 && cp.Station == this.Station)
                        {
                            MessageBox.Show(Resources.MSG_CROSS_STATION_CENTER_ALREADY_EXIST);
                            return;
                        }
                    }
                }



                //  保存
                Document.SurveySet.PointFamilyName = tbPointFamilyName.Text;
                // An unparsable ID throws into the catch below, which shows the invalid-input
                // message and leaves the dialog open.
                if (tbPointID.Text != "")
                {
                    Document.SurveySet.PointID = int.Parse(tbPointID.Text);
                }


                // The numeric data value of the box is stored, not its text.
                Document.EnvironmentSet.AntCurrent.PoleVerticalHeight = tbAntennaHeight.data;

                // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.Msg_InvalidInput);
            }
        }

        //事  件：取消
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Events

        private void btAntennaHeiht_Click(object sender, EventArgs e)
        {
            // The wait cursor covers building the antenna manager and is reset before it is shown.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            ElviTor.ctlAntennaManager ctlAntennaManager1 = new ElviTor.ctlAntennaManager();
            ElviTor.frmFrame frmAntennaManager = new ElviTor.frmFrame(ctlAntennaManager1);

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            frmAntennaManager.Boss = this;

            // The height and label are refreshed only when the antenna manager closes with OK.
            if (frmAntennaManager.ShowDialog() == DialogResult.OK)
            {
                this.tbAntennaHeight.Text = Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("F3");

                if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
                {
                    this.label6.Text = "天线高(" + (Document.EnvironmentSet.AntCurrent.Isbase ? "基准站)：" : "流动站)：");
                }
            }
        }



        #endregion

        protected override void RegistAccelerator()
        {
            // A opens the antenna manager, Space and Enter save, and Escape cancels.
            AddKey(btAntennaHeiht, Keys.A, new EventHandler(btAntennaHeiht_Click));
            AddKey(btOK, Keys.Space, new EventHandler(btSave_Click));
            AddKey(btOK, Keys.Enter, new EventHandler(btSave_Click));
            AddKey(btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }

        private void cbIsCenterPoint_CheckStateChanged(object sender, EventArgs e)
        {
            // Keeps the field in step with the box; saving reads the box again anyway.
            this.IsCenterPoint = cbIsCenterPoint.Checked;
        }
    }
}
