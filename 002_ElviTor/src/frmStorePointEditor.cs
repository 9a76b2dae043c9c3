/*
 * Runs a single shared dialog that shows a surveyed StorePoint's read-only position, precision and
 * solution details and lets the user set its name, station, description and antenna height. A
 * caller sets IsEdit (and optionally LabelCaption), then calls ShowDialog(pt, boss); the
 * overridden Initialize fills the controls from editPoint and the Document settings. On OK the
 * point is written back: its ellipsoidal height is shifted by the change in antenna height,
 * re-projected to plane coordinates and offset by the truckpt shifts. In add mode OK also advances
 * the shared point counter and stores defaults for the next point. Descriptions are kept one per
 * line in StoreDes.dat under QUADATIA_IO.CurrentPath; they are loaded into the combo box and new
 * ones are appended.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.Data;
using ElviTor;
using QUADATIA;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 功能：录入存储点的编辑窗体
    /// </summary>
    public class frmStorePointEditor : FormEx
    {
        #region Fields (7)

        private System.ComponentModel.IContainer components;
        private Label label4;
        private TextBox tbInfo;
        private Label label3;
        private Label label1;
        private Label label5;
        private CheckBox cbIsUseCurrentMileAsPointName;
        private QUADATIATextBox tbPointFamilyName;
        private QUADATIATextBox tbPointStation;
        private QUADATIATextBox tbDescription;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private QUADATIATextBox tbAntennaHeight;
        private Label label6;
        private QUADATIAButton btAntennaHeiht;
        private Label label2;
        private StorePoint editPoint;
        private bool isEdit;
        /// <summary>
        /// Lazily created by Instance and never reset here, so editPoint and isEdit carry over
        /// between uses and each caller must set them again.
        /// </summary>
        private static frmStorePointEditor s_Instance;
        private Label label7;
        private ComboBox cboxDescription;

        #endregion Fields

        private QUADATIAButton btnAppend;

        #region Constructors (1)

        private frmStorePointEditor()
        {
            InitializeComponent();
            KeepWhenClosing = true;

        }

        #endregion Constructors

        #region Properties (4)

        /// <summary>
        /// 返回窗体的实例
        /// </summary>
        public static frmStorePointEditor Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmStorePointEditor();
                }
                return s_Instance;
            }
        }
        /// <summary>
        /// 获取和设置正在编辑的点
        /// </summary>
        public StorePoint EditPoint
        {
            set { editPoint = value; }
            get { return editPoint; }
        }
        /// <summary>
        /// 获取和设置窗体为编辑状态还是为添加状态
        /// </summary>
        public bool IsEdit
        {
            get { return isEdit; }
            set { isEdit = value; }
        }

        /// <summary>
        /// Passes straight through to label2's text.
        /// </summary>
        public string LabelCaption
        {
            get { return label2.Text; }
            set
            {
                label2.Text = value;
            }
        }
        #endregion Properties

        #region Methods (10)

        // Protected Methods (2) 

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            tbPointFamilyName.Text = editPoint.PointName;
            // Edit mode shows the point's own description; add mode starts from the description
            // saved by the last OK in add mode.
            if (IsEdit)
            {
                tbDescription.Text = editPoint.Description;
            }
            else
            {
                tbDescription.Text = Document.SurveySet.PointDescription;
            }
            // The antenna manager button is offered only when adding a point.
            btAntennaHeiht.Enabled = !IsEdit;
            // The box holds AntHeight minus the phase offset, and OK adds the offset back.
            // Example: AntHeight 1.800 with offset 0.060 shows 1.740, and an unchanged 1.740
            // stores 1.800 again.
            tbAntennaHeight.data = EditPoint.AntHeight - Document.EnvironmentSet.AntCurrent.AntSet.PhaseOffset;
            // Under any other culture label6 keeps its resource text.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
            {
                this.label6.Text = "天线类型:" + (Document.EnvironmentSet.AntCurrent.Isbase ? "基准站" : "移动站");
            }
            // The box is checked only when adding and the survey setting is on. Changing Checked
            // can raise CheckStateChanged, whose handler also rewrites the station box; the
            // station block further down sets it again in any case.
            if (IsEdit || !Document.SurveySet.IsUseCurrentMileAsPointStation)
            {
                cbIsUseCurrentMileAsPointName.Checked = false;
            }
            else
            {
                cbIsUseCurrentMileAsPointName.Checked = true;
            }
            if (isEdit)
            {
                tbPointStation.Text = editPoint.Station.ToString();
            }
            else
            {
                // Outside the working area the user only gets a message, and the dialog carries
                // on.
                if (Document.SurveySet.WorkingArea.BoundCheck&&!Document.SurveySet.WorkingArea.Contains(EditPoint.Xyh.x, EditPoint.Xyh.y))
                {
                    MessageBox.Show(ElviTor.Properties.Resources.MSG_OUT_OF_WORK_AREA);
                }
            }
            cbIsUseCurrentMileAsPointName.Visible = isEdit?false:true;
            // The two branches differ only in plane-coordinate precision: four decimals when
            // IsShowXYH is set, three otherwise.
            if (Document.SurveySet.IsShowXYH)
            {
                tbInfo.Text = "X=" + EditPoint.Xyh.x.ToString("f4")
                    +"\r\nY=" + EditPoint.Xyh.y.ToString("f4")
                    +"\r\nH=" + EditPoint.Xyh.h.ToString("f4")
                    +"\r\n中误差(X,Y,H):" + EditPoint.Xrms.ToString("f3")
                    +"," + EditPoint.Yrms.ToString("f3")
                    +"," + EditPoint.Hrms.ToString("f3")
                    +"\r\n纬度:" + Dms.ToString(EditPoint.Blh84.B, Dms.StringType.DMS, true, true)
                    +"\r\n经度:" + Dms.ToString(EditPoint.Blh84.L, Dms.StringType.DMS, true, false)
                    +"\r\n高程:" + EditPoint.Blh84.H.ToString("f3")
                    +"\r\n" + ElviTor.Properties.Resources.Txt_SolutionStatus + Info.TypeToExplaination(EditPoint.Solution)
                    +"\r\n" + ElviTor.Properties.Resources.Txt_Time + EditPoint.StoreTime[1]
                    +"\r\n卫星数:" + editPoint.Svs.ToString()
                    +"\r\n精度因子"+editPoint.Pdop.ToString();
            }
            else
            {
                tbInfo.Text = "X=" + EditPoint.Xyh.x.ToString("f3")
                    +"\r\nY=" + EditPoint.Xyh.y.ToString("f3")
                    +"\r\nH=" + EditPoint.Xyh.h.ToString("f3")
                    +"\r\n中误差(X,Y,H):" + EditPoint.Xrms.ToString("f3")
                    +"," + EditPoint.Yrms.ToString("f3")
                    +"," + EditPoint.Hrms.ToString("f3")
                    +"\r\n纬度:" + Dms.ToString(EditPoint.Blh84.B, Dms.StringType.DMS, true, true)
                    +"\r\n经度:" + Dms.ToString(EditPoint.Blh84.L, Dms.StringType.DMS, true, false)
                    +"\r\n高程:" + EditPoint.Blh84.H.ToString("f3")
                    +"\r\n" + ElviTor.Properties.Resources.Txt_SolutionStatus + Info.TypeToExplaination(EditPoint.Solution)
                    + "\r\n" + ElviTor.Properties.Resources.Txt_Time + EditPoint.StoreTime[1]
                    +"\r\n卫星数:" + editPoint.Svs.ToString()
                    +"\r\n精度因子"+editPoint.Pdop.ToString();

            }
            
            // When adding, the station comes from RoadProjectionStation and is locked if the
            // checkbox is on; otherwise it comes from RoadStakePtSamplingStation and stays
            // editable.
            if (isEdit)
            {
                tbPointStation.Enabled = true;
            }
            else
            {
                Document.SurveySet.IsUseCurrentMileAsPointStation = cbIsUseCurrentMileAsPointName.Checked;
                if (Document.SurveySet.IsUseCurrentMileAsPointStation)
                {
                    tbPointStation.Text = Document.SurveySet.RoadProjectionStation.ToString("f3");
                    tbPointStation.Enabled = false;
                }
                else
                {
                    tbPointStation.Enabled = true;
                    tbPointStation.Text = Document.SurveySet.RoadStakePtSamplingStation.ToString("f3");
                }
            }
            // Runs last because, when StoreDes.dat has entries, it replaces tbDescription with the
            // selected combo entry: the matching one, or the first entry if none matches.
            InitCombobox();

        }



        /// <summary>
        /// Writes the form back into editPoint. The order matters: the height shift needs the old
        /// AntHeight, so AntHeight is updated only after re-projection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the antenna height and name are required; the station and description may be
            // empty.
            if (tbAntennaHeight.Text == string.Empty || tbPointFamilyName.Text == string.Empty)
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                return;
            }
            editPoint.PointName = tbPointFamilyName.Text;
            try
            {
                // A station that does not parse is stored as 0 rather than rejected.
                editPoint.Station = double.Parse(tbPointStation.Text);
            }
            catch
            {
                editPoint.Station = 0;
            }
            EditPoint.Description = tbDescription.Text;
            // H changes by old AntHeight minus the new total height (box value plus offset).
            // Example: old 1.800, box 2.000, offset 0.060 gives H += 1.800 - 2.060 = -0.260.
            EditPoint.Blh84.H = EditPoint.Blh84.H + (EditPoint.AntHeight - tbAntennaHeight.data - Document.EnvironmentSet.AntCurrent.AntSet.PhaseOffset);
            // Re-projects the adjusted BLH into editPoint.Xyh through ref. This must come after
            // the height shift and before the truckpt offsets are subtracted.
            Document.BLH2XYh(EditPoint.Blh84, ref editPoint.Xyh);

            editPoint.Xyh.x -= Document.ProjectData.truckpt.Dx;
            editPoint.Xyh.y -= Document.ProjectData.truckpt.Dy;
            editPoint.Xyh.h -= Document.ProjectData.truckpt.Dh;

            EditPoint.AntHeight = tbAntennaHeight.data + Document.EnvironmentSet.AntCurrent.AntSet.PhaseOffset;

            if (!IsEdit)
            {
                // The name is split into PointID and family name unless station-as-name is on and
                // the owner is not a frmSurvey. The ID is then incremented so the next new point
                // gets the next number.
                if (!Document.SurveySet.IsStationOFstakepointName || (this.Boss is frmSurvey))
                {
                    Document.ParseName(tbPointFamilyName.Text, out Document.SurveySet.PointID, out Document.SurveySet.PointFamilyName);
                }
                Document.SurveySet.PointID++;
                // Remembers the description and pole height as defaults for the next added point.
                Document.SurveySet.PointDescription = tbDescription.Text;
                Document.EnvironmentSet.AntCurrent.PoleVerticalHeight = tbAntennaHeight.data;
            }

            // Only a non-blank description that is not already listed is added to the combo box
            // and to the file.
            if (tbDescription.Text.Trim()!= string.Empty && this.cboxDescription.Items.IndexOf(tbDescription.Text) == -1)
            {
                this.cboxDescription.Items.Add(tbDescription.Text);
                this.cboxDescription.SelectedIndex = cboxDescription.Items.Count - 1;
                
                bool rowstop = true;                      //用于判断文件是否以换行符"/r/n"结尾
                // Reads the whole file to see whether its last two characters contain CRLF. A file
                // of two characters or fewer counts as ending with a line break.
                if (File.Exists(QUADATIA_IO.CurrentPath + "StoreDes.dat"))
                {
                    StreamReader sr = File.OpenText(QUADATIA_IO.CurrentPath + "StoreDes.dat");    //打开文件
                    string strLine = sr.ReadToEnd();
                    if (strLine.Length > 2)
                    {
                        if (strLine.Substring(strLine.Length - 2).IndexOf("\r\n") != -1)
                        {
                            rowstop = true;  //以换行符"\r\n"结尾则赋值true
                        }
                        else
                        {
                            rowstop = false;   //否则赋值false
                        }
                    }
                    sr.Close();
                }
                // Opens the file in append mode, so earlier entries are kept.
                StreamWriter sw = new StreamWriter(QUADATIA_IO.CurrentPath + "StoreDes.dat", true, System.Text.Encoding.Default);  //打开文件以添加新字符串
                if (!rowstop) //如果以换行符"\r\n"结尾，则直接写新的记录
                {
                    sw.WriteLine(); //添加换行
                }
                sw.WriteLine( tbDescription.Text);
                sw.Close();//关闭文件
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;


        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// 模式窗口显示方法
        /// </summary>
        /// <param name="pt">要编辑的点</param>
        /// <param name="boss">所有者</param>
        /// <returns></returns>
        public DialogResult ShowDialog(StorePoint pt, Control boss)
        {
            // Stores the point and owner before showing, so Initialize sees them. IsEdit is not
            // touched here and must already be set.
            editPoint = pt;
            Boss = boss;
            return ShowDialog();
        }
        
        /// <summary>
        /// Keeps the survey setting in step with the checkbox and switches the station box between
        /// the locked projection station and the editable sampling station.
        /// </summary>
        private void cbIsUseCurrentMileAsPointDescription_CheckStateChanged(object sender, EventArgs e)
        {
            Document.SurveySet.IsUseCurrentMileAsPointStation = cbIsUseCurrentMileAsPointName.Checked;
            if (Document.SurveySet.IsUseCurrentMileAsPointStation)
            {
                tbPointStation.Text = Document.SurveySet.RoadProjectionStation.ToString("f3");
                tbPointStation.Enabled = false;
            }
            else
            {
                tbPointStation.Text = Document.SurveySet.RoadStakePtSamplingStation.ToString("f3");
                tbPointStation.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the antenna manager in a frmFrame owned by this form. On OK the box shows the
        /// current pole vertical height to three decimals.
        /// </summary>
        private void btAntennaHeiht_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ctlAntennaManager ctl = new ctlAntennaManager();
             frmFrame frm = new frmFrame(ctl);
            Cursor.Current = Cursors.Default;
            frm.Boss = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.tbAntennaHeight.Text = Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("f3");
                if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
                {
                    this.label6.Text = "天线类型:" + (Document.EnvironmentSet.AntCurrent.Isbase ? "基准站" : "移动站");
                }
            }
        }

        /// <summary>
        /// Lets the user type a new description, then adds it to the combo box, selects it and
        /// appends it to StoreDes.dat. Accelerators are disabled while the input box is open and
        /// re-enabled on every exit path.
        /// </summary>
        private void btnAppend_Click(object sender, EventArgs e)
        {
            QUADATIA.UI.Controls.AcceleratorManager.Enabled = false;
            MyInputBox.CaptionText = ElviTor.Properties.Resources.TxtProperty;
            MyInputBox.InputText = "";
            MyInputBox.InputType = InputType.String;
            MyInputBox.Boss = this;
            if (MyInputBox.ShowDialog() == DialogResult.OK)
            {
                // An empty entry adds nothing.
                if (MyInputBox.InputText == string.Empty)
                {
                    QUADATIA.UI.Controls.AcceleratorManager.Enabled = true;
                    return;
                }
                MyInputBox.InputText = MyInputBox.InputText.Trim();
                this.cboxDescription.Items.Add(MyInputBox.InputText);
                this.cboxDescription.SelectedIndex = cboxDescription.Items.Count - 1;
                // Uses the same line-ending check as the OK handler, so the new entry always
                // starts on its own line.
                bool rowstop = true;                    //用于判断文件是否以换行符"/r/n"结尾
                if (File.Exists(QUADATIA_IO.CurrentPath + "StoreDes.dat"))
                {
                    StreamReader sr = File.OpenText(QUADATIA_IO.CurrentPath + "StoreDes.dat");    //打开文件
                    string strLine = sr.ReadToEnd();
                    if (strLine.Length > 2)
                    {
                        if (strLine.Substring(strLine.Length - 2).IndexOf("\r\n") != -1)
                        {
                            rowstop = true;       //以换行符"\r\n"结尾则赋值true
                        }
                        else
                        {
                            rowstop = false;          //否则赋值false
                        }
                    }
                    sr.Close();
                }
                StreamWriter sw = new StreamWriter(QUADATIA_IO.CurrentPath+"StoreDes.dat", true, System.Text.Encoding.Default);//打开文件以添加新字符串
                if (!rowstop)     //如果以换行符"\r\n"结尾，则直接写新的记录
                {
                    sw.WriteLine(); //添加换行
                }
                sw.WriteLine(MyInputBox.InputText);
                sw.Close();//关闭文件
            }
            QUADATIA.UI.Controls.AcceleratorManager.Enabled=true;
        }
        /// <summary>
        /// Reloads the combo box from StoreDes.dat, adding each line (blank lines included) as one
        /// item. It then selects the current description, falling back to the first item.
        /// </summary>
        private void InitCombobox()
        {
            cboxDescription.Items.Clear();         //清空
            string filename = QUADATIA.QUADATIA_IO.CurrentPath + "StoreDes.dat";    //确定文件路径
            if (File.Exists(filename))                  //判断文件是否存在
            {
                StreamReader sr = new StreamReader(filename, Document.SystemEncoding);//打开文件
                while (sr.Peek() != -1)  //循环读文件
                {
                    string strLine = sr.ReadLine();

                    cboxDescription.Items.Add(strLine);
                }
                sr.Close();          //关闭文件
            }

            if (cboxDescription.Items.Count > 0)
            {
                int index;
                // Edit mode matches the point's description; add mode matches the saved default.
                // Both use exact, case-sensitive text.
                if (isEdit)
                {
                    index = cboxDescription.Items.IndexOf(editPoint.Description);
                }
                else
                {
                    index = cboxDescription.Items.IndexOf(Document.SurveySet.PointDescription);
                }
                // Setting SelectedIndex can raise SelectedIndexChanged, which also copies the item
                // into tbDescription.
                cboxDescription.SelectedIndex = (index > -1) ? index : 0;
                tbDescription.Text = cboxDescription.Text;
            }
        }
        /// <summary>
        /// Maps keys to actions: A opens the antenna manager, Space or Enter confirms, and Escape
        /// cancels.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btAntennaHeiht, Keys.A, new EventHandler(btAntennaHeiht_Click));
            AddKey(btOK, Keys.Space, new EventHandler(btnOK_Click));
            AddKey(btOK, Keys.Enter, new EventHandler(btnOK_Click));
            AddKey(btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }

        /// <summary>
        /// Copies the chosen item's text into the editable description box, so the box, not the
        /// combo, holds what OK stores.
        /// </summary>
        private void cboxDescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbDescription.Text = cboxDescription.Items[cboxDescription.SelectedIndex].ToString();
        }
        #endregion Methods
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes designer-held components (the buttons created with this.components) along with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, mostly applied from resources. It wires the click, check and selection
        /// handlers, and sets the station and antenna height boxes to accept double input.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStorePointEditor));
            this.label4 = new System.Windows.Forms.Label();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsUseCurrentMileAsPointName = new System.Windows.Forms.CheckBox();
            this.tbPointFamilyName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPointStation = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbDescription = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbAntennaHeight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btAntennaHeiht = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cboxDescription = new System.Windows.Forms.ComboBox();
            this.btnAppend = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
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
            // cbIsUseCurrentMileAsPointName
            // 
            resources.ApplyResources(this.cbIsUseCurrentMileAsPointName, "cbIsUseCurrentMileAsPointName");
            this.cbIsUseCurrentMileAsPointName.Name = "cbIsUseCurrentMileAsPointName";
            this.cbIsUseCurrentMileAsPointName.CheckStateChanged += new System.EventHandler(this.cbIsUseCurrentMileAsPointDescription_CheckStateChanged);
            // 
            // tbPointFamilyName
            // 
            this.tbPointFamilyName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointFamilyName.CaptionText = "";
            this.tbPointFamilyName.data = 0D;
            this.tbPointFamilyName.InputType = QUADATIA.UI.InputType.String;
            resources.ApplyResources(this.tbPointFamilyName, "tbPointFamilyName");
            this.tbPointFamilyName.Max = 0D;
            this.tbPointFamilyName.Min = 0D;
            this.tbPointFamilyName.Name = "tbPointFamilyName";
            this.tbPointFamilyName.Sign = true;
            this.tbPointFamilyName.Tag = "";
            // 
            // tbPointStation
            // 
            this.tbPointStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointStation.CaptionText = "";
            this.tbPointStation.data = 0D;
            this.tbPointStation.InputType = QUADATIA.UI.InputType.Double;
            resources.ApplyResources(this.tbPointStation, "tbPointStation");
            this.tbPointStation.Max = 1.7976931348623157E+308D;
            this.tbPointStation.Min = -2147483648D;
            this.tbPointStation.Name = "tbPointStation";
            this.tbPointStation.Sign = true;
            this.tbPointStation.Tag = "";
            // 
            // tbDescription
            // 
            this.tbDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbDescription.CaptionText = "";
            this.tbDescription.data = 0D;
            this.tbDescription.InputType = QUADATIA.UI.InputType.String;
            resources.ApplyResources(this.tbDescription, "tbDescription");
            this.tbDescription.Max = 0D;
            this.tbDescription.Min = 0D;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Sign = true;
            this.tbDescription.Tag = "";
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
            this.btCancel.Tag = "返回";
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
            this.btOK.Tag = "确定";
            this.btOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbAntennaHeight
            // 
            this.tbAntennaHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaHeight.CaptionText = "";
            this.tbAntennaHeight.data = 0D;
            this.tbAntennaHeight.InputType = QUADATIA.UI.InputType.Double;
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.Max = 1.7976931348623157E+308D;
            this.tbAntennaHeight.Min = -2147483648D;
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            this.tbAntennaHeight.Sign = true;
            this.tbAntennaHeight.Tag = "";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btAntennaHeiht
            // 
            this.btAntennaHeiht.AsSwitch = false;
            this.btAntennaHeiht.ButtonBackground = null;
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
            // cboxDescription
            // 
            resources.ApplyResources(this.cboxDescription, "cboxDescription");
            this.cboxDescription.Name = "cboxDescription";
            this.cboxDescription.SelectedIndexChanged += new System.EventHandler(this.cboxDescription_SelectedIndexChanged);
            // 
            // btnAppend
            // 
            this.btnAppend.AsSwitch = false;
            this.btnAppend.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnAppend.ButtonBackground")));
            this.btnAppend.ButtonBorder = true;
            this.btnAppend.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderWidth = 1;
            this.btnAppend.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAppend.ButtonTransparanceBackground = false;
            this.btnAppend.Checked = false;
            this.btnAppend.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAppend.FlatApperance = false;
            resources.ApplyResources(this.btnAppend, "btnAppend");
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // frmStorePointEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.btnAppend);
            this.Controls.Add(this.cboxDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btAntennaHeiht);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbAntennaHeight);
            this.Controls.Add(this.tbPointStation);
            this.Controls.Add(this.tbPointFamilyName);
            this.Controls.Add(this.cbIsUseCurrentMileAsPointName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmStorePointEditor";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
