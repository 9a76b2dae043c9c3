/*
 * Shows one modal editor for a single cross-section survey point, reached only through the shared
 * Instance. ShowDialog(boss, editPt) clones the point into EditPt, fills a read-only summary of
 * coordinates, accuracy, solution status and time, and loads the editable name, station and
 * antenna height. Checkbox changes rewrite EditPt.DistanceOfCenter right away. The OK handler
 * (also Space or Enter) checks the input, refuses a second center point on the same station,
 * writes the values into the clone and closes with OK. Only the clone is changed, so the caller
 * reads EditPt after OK and loses nothing on Cancel.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
namespace ElviTor
{
    /// <summary>
    /// 断面点信息(招测断面点的信息修改窗体)
    /// </summary>
    public class frmCrossSectionPointEdit : FormEx
    {
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbIsCenterPoint;
        private QUADATIATextBox tbPointFamilyName;
        private QUADATIATextBox tbCrossSectionStation;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private QUADATIATextBox tbAntennaHeight;
        private Label label6;
        private QUADATIAButton btAntennaHeiht;
        private Label label2;
        private Label label7;
        /// <summary>
        /// The one shared form. The constructor is private, so it is created only by the Instance
        /// getter.
        /// </summary>
        private static frmCrossSectionPointEdit s_Instance;

        /// <summary>
        /// True when the point was a center point (DistanceOfCenter exactly 0) at the time the
        /// dialog was opened. It is not updated when the checkbox changes.
        /// </summary>
        public bool IsCenterPoint;

        public CrossSectionPoint EditPt; //修改后的点
        /// <summary>
        /// The point's original DistanceOfCenter, kept so that unchecking the center box can put it
        /// back.
        /// </summary>
        private double dist;

        /// <summary>
        /// 清理所有正在使用的资源。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossSectionPointEdit));
            this.label4 = new System.Windows.Forms.Label();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsCenterPoint = new System.Windows.Forms.CheckBox();
            this.tbPointFamilyName = new QUADATIATextBox();
            this.tbCrossSectionStation = new QUADATIATextBox();
            this.btCancel = new QUADATIAButton(this.components);
            this.btOK = new QUADATIAButton(this.components);
            this.tbAntennaHeight = new QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btAntennaHeiht = new QUADATIAButton(this.components);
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
            resources.ApplyResources(this.tbPointFamilyName, "tbPointFamilyName");
            this.tbPointFamilyName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointFamilyName.CaptionText = "";
            this.tbPointFamilyName.data = 0D;
            this.tbPointFamilyName.InputType = QUADATIA.UI.InputType.String;
            this.tbPointFamilyName.Max = 0D;
            this.tbPointFamilyName.Min = 0D;
            this.tbPointFamilyName.Name = "tbPointFamilyName";
            this.tbPointFamilyName.Sign = true;
            this.tbPointFamilyName.Tag = "STA: {0}";
            // 
            // tbCrossSectionStation
            // 
            resources.ApplyResources(this.tbCrossSectionStation, "tbCrossSectionStation");
            this.tbCrossSectionStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCrossSectionStation.CaptionText = "";
            this.tbCrossSectionStation.data = 0D;
            this.tbCrossSectionStation.InputType = QUADATIA.UI.InputType.String;
            this.tbCrossSectionStation.Max = 0D;
            this.tbCrossSectionStation.Min = 0D;
            this.tbCrossSectionStation.Name = "tbCrossSectionStation";
            this.tbCrossSectionStation.Sign = true;
            this.tbCrossSectionStation.Tag = "RANG: {0}";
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
            this.btCancel.Tag = "[ESC]";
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
            this.btOK.Tag = "SPACE";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // tbAntennaHeight
            // 
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaHeight.CaptionText = "";
            this.tbAntennaHeight.data = 0D;
            this.tbAntennaHeight.InputType = QUADATIA.UI.InputType.Double;
            this.tbAntennaHeight.Max = 1.7976931348623157E+308D;
            this.tbAntennaHeight.Min = -2147483648D;
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            this.tbAntennaHeight.Sign = true;
            this.tbAntennaHeight.Tag = "v: {0:F3}";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btAntennaHeiht
            // 
            resources.ApplyResources(this.btAntennaHeiht, "btAntennaHeiht");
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
            // frmCrossSectionPointEdit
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
            this.Controls.Add(this.tbPointFamilyName);
            this.Controls.Add(this.cbIsCenterPoint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCrossSectionPointEdit";
            this.ResumeLayout(false);

        }

        #endregion


        #region 单件设计

        /// <summary>
        /// 静态实例，外部必须通过这个实例来访问本窗体
        /// </summary>
        public static frmCrossSectionPointEdit Instance
        {
            get
            {
                // Created on first access. Later calls reuse the same form, so every field and
                // control keeps its state from the last opening.
                if (s_Instance == null)
                    s_Instance = new frmCrossSectionPointEdit();
                return s_Instance;
            }
        }
        #endregion

        #region 功能代码区
        /// <summary>
        /// 启动属性修改窗口，并进行设置
        /// </summary>
        /// <param name="boss">父窗口</param>
        /// <param name="editPt">要修改的断面点</param>
        /// <returns>点击OK则为DialogResult.OK，否则为点击取消时返回的DialogResult.Cancel</returns>
        public DialogResult ShowDialog(Control boss, CrossSectionPoint editPt)
        {
            Boss = boss;
            EditPt = editPt.Clone() as CrossSectionPoint; //把当前点编辑的内容分离出来，这样取消之后就不会影响原始数据了

            tbInfo.Text = Properties.Resources.Txt_TipCoordinates + EditPt.Xyh.x.ToString("0.0000") + " / " + EditPt.Xyh.y.ToString("0.0000") + " / " + EditPt.Xyh.h.ToString("0.0000") + Properties.Resources.Txt_HalfEqualWidth
                + Properties.Resources.Txt_Drms + EditPt.Xrms.ToString("0.0000") + " / " + EditPt.Yrms.ToString("0.0000") + " / " + EditPt.Hrms.ToString("0.0000") + " m" + Environment.NewLine + Properties.Resources.Txt_TipLatLon
                + Dms.ToString(EditPt.Blh84.B, Dms.StringType.DegreeMinuteSecond, true, true) + " / " + Dms.ToString(EditPt.Blh84.L, Dms.StringType.DegreeMinuteSecond, true, false) + " / " + EditPt.Blh84.H.ToString("0.0000") + "m" + Environment.NewLine
                + Properties.Resources.Txt_SolutionStatus + Info.TypeToExplaination(EditPt.Solution) + Environment.NewLine + Properties.Resources.Txt_Time + EditPt.StoreTime[0];
            tbPointFamilyName.Text = EditPt.PointName;

            // The box shows the antenna height minus the phase offset, and btSave_Click adds the
            // offset back. Example: AntHeight 1.850 with offset 0.050 shows 1.800 and saves 1.850
            // again if left unchanged.
            tbAntennaHeight.data = EditPt.AntHeight - Document.EnvironmentSet.AntCurrent.AntSet.PhaseOffset;

            tbCrossSectionStation.Text = EditPt.Station.ToString();

            dist = EditPt.DistanceOfCenter;
            // Enabled again on every opening, because the reused form may still be disabled from
            // an earlier point.
            cbIsCenterPoint.Enabled = true;

            IsCenterPoint = (EditPt.DistanceOfCenter == 0);
            cbIsCenterPoint.Checked = IsCenterPoint;

            //假如不是中心点，并且已经存在当前桩号的中心点，则不允许修改当前为中心点
            if (!IsCenterPoint)
            {
                // Disables the checkbox if any point on the same station already has distance 0.
                // This point is not a center point, so its own entry in the list can never match.
                foreach (CrossSectionPoint pt in Document.ProjectData.ListCrossSection)
                {
                    if (pt.DistanceOfCenter == 0 && pt.Station == EditPt.Station)
                    {
                        cbIsCenterPoint.Enabled = false;
                    }
                }
            }

            return ShowDialog();
        }

        private frmCrossSectionPointEdit()
        {
            InitializeComponent();
            KeepWhenClosing = true;
        }

        /// <summary>
        /// 初始化窗口内的一些数据和属性
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The antenna label is rewritten only under the zh-CN culture. Other cultures keep the
            // text from the resources.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
            {
                label6.Text = Properties.Resources.TEXT_ANTENNUM + (Document.EnvironmentSet.AntCurrent.Isbase ?
                    Properties.Resources.TEXT_ANT_TYPE_BASE : Properties.Resources.TEXT_ANT_TYPE_ROVER);
            }
        }


        /// <summary>
        /// 保存当前编辑信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty name, station or antenna height is rejected before anything is written
                // to EditPt.
                if (tbAntennaHeight.Text == "" || tbPointFamilyName.Text == "" || tbCrossSectionStation.Text == "")
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                    return;
                }
                EditPt.PointName = tbPointFamilyName.Text;
                // Name and station are written before the center check, so the check below uses
                // the newly entered station. If that check fails, these two values have already
                // changed, but only in the clone.
                EditPt.Station = tbCrossSectionStation.data;

                //假如要修改为中心点，并且已经存在当前桩号的中心点，则提示无法修改
                if (cbIsCenterPoint.Checked && !IsCenterPoint)
                {
                    foreach (CrossSectionPoint pt in Document.ProjectData.ListCrossSection)
                    {
                        if (pt.DistanceOfCenter == 0 && pt.Station == EditPt.Station)
                        {
                            //提示存在
                            MessageBox.Show(Properties.Resources.MSG_CROSS_STATION_CENTER_ALREADY_EXIST);
                            return;
                        }
                    }
                }

                // The typed name is also stored in the survey settings, not just in the point.
                Document.SurveySet.PointFamilyName = tbPointFamilyName.Text;
                EditPt.AntHeight = tbAntennaHeight.data + Document.EnvironmentSet.AntCurrent.AntSet.PhaseOffset;
                // Setting DialogResult closes the modal dialog, and ShowDialog returns OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
            catch
            { MessageBox.Show(Properties.Resources.Msg_InvalidInput); }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btAntennaHeiht_Click(object sender, EventArgs e)
        {
            // The wait cursor is shown only while the antenna manager is being built, and it is
            // reset before that dialog opens.
            Cursor.Current = Cursors.WaitCursor;
            ctlAntennaManager ctlAntenna = new ctlAntennaManager();
            frmFrame form = new frmFrame(ctlAntenna);
            Cursor.Current = Cursors.Default;
            form.Boss = this;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // When the antenna manager returns OK, the box takes the current pole vertical
                // height to three decimals.
                tbAntennaHeight.Text = Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("0.000");
                if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
                {
                    label6.Text = Properties.Resources.TEXT_ANTENNUM + (Document.EnvironmentSet.AntCurrent.Isbase ?
                        Properties.Resources.TEXT_ANT_TYPE_BASE : Properties.Resources.TEXT_ANT_TYPE_ROVER);
                }
            }
        }

        /// <summary>
        /// Registers keyboard shortcuts: A opens the antenna manager, Space and Return save, and
        /// Escape cancels.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btAntennaHeiht, Keys.A, this.btAntennaHeiht_Click);
            AddKey(btOK, Keys.Space, this.btSave_Click);
            AddKey(btOK, Keys.Return, this.btSave_Click);
            AddKey(btCancel, Keys.Escape, this.btCancel_Click);

        }

        /// <summary>
        /// Checking the box always sets the distance to 0. Unchecking it on a point that was
        /// originally a center point sets 0.1, because its original distance was 0 and a nonzero
        /// value is needed for it to stop being a center point. Otherwise unchecking restores dist.
        /// Example: with dist 3.2, checking gives 0 and unchecking gives 3.2 again.
        /// </summary>
        private void cbIsCenterPoint_CheckStateChanged(object sender, EventArgs e)
        {
            if (IsCenterPoint)
            {
                if (cbIsCenterPoint.Checked)
                {
                    EditPt.DistanceOfCenter = 0;
                }
                else
                {
                    EditPt.DistanceOfCenter = 0.1;
                }
            }
            else
            {
                if (cbIsCenterPoint.Checked)
                {
                    EditPt.DistanceOfCenter = 0;
                }
                else
                {
                    EditPt.DistanceOfCenter = dist;
                }
            }
        }

        #endregion

    }
}
