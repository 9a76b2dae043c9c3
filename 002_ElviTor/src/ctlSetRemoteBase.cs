/*
 * Collects a base-station position, base type, reference frame and elevation cutoff, then sends
 * them to the receiver through the GPS data analyzer. The three coordinate boxes hold either
 * geodetic B/L/H or plane x/y/h, depending on rbBLH. The last position is kept in both forms in
 * _blh and _xyh, and every input path rewrites both through Document's conversions. A position can
 * come from the point library, be typed in, or come from the first base position the receiver
 * reports. Initialize must run before switching to plane mode, because it fills the label texts
 * that mode shows.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
namespace ElviTor
{
    public partial class ctlSetRemoteBase : QUADATIA.UI.Controls.UserControlEx
    {
        /// <summary>
        /// One property object is reused for every send; each click overwrites its fields before
        /// passing it on.
        /// </summary>
        public QUADATIA.CommunicationLibrary.BaseProperty OemBaseStationProperty = new QUADATIA.CommunicationLibrary.BaseProperty();
        /// <summary>
        /// Label captions for plane-coordinate mode, set by InitiaNEZ; they are null until
        /// Initialize has run.
        /// </summary>
        string NorX, EorY, ZorH;
        /// <summary>
        /// The current position in geodetic form; it is what finally gets sent.
        /// </summary>
        BLH _blh = new BLH();
        XYH _xyh = new XYH();

        public ctlSetRemoteBase()
        {
            InitializeComponent();
            // Gives each combo a selection at startup, so the index mappings in
            // buttonSetRemoteBase_Click pick a value even if the user never touches them.
            ComboBoxBaseType.SelectedIndex = 0;
            ComboBoxGPScutoff.SelectedIndex = 0;
            ComboBoxRefType.SelectedIndex = 0;
            // The handler unsubscribes itself on its first call, so only the first base position
            // received fills the boxes.
            Document.GpsMsg.BasePos.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.BasePoint>.GetNewDataHandler(BasePos_GetNewData);
        }
              
        #region override

        override protected void Initialize()
        {
            base.Initialize();
            // Starts in geodetic mode. If rbBLH is already checked, no CheckedChanged event fires,
            // so the boxes are not converted here.
            rbBLH.Checked = true;
            // Must run before the user switches to plane mode, or the labels would be set to null.
            InitiaNEZ();
        }
        #endregion

        #region 事件

        /// <summary>
        /// 从点库获取数据
        /// </summary>
        private void buttonFromLib_Click(object sender, EventArgs e)
        {
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                // In plane mode the picked point's x/y/h go straight into the boxes as text, and
                // _blh is derived from them.
                if (rbxyh.Checked)
                {
                    _xyh = frmPointFromList.Instance.ReturnPt.Xyh;
                    tb_BLH_B.Text = _xyh.x.ToString(R.Str_0_0000);
                    tb_BLH_L.Text = _xyh.y.ToString(R.Str_0_0000);
                    tb_BLH_H.Text = _xyh.h.ToString(R.Str_0_0000);
                    Document.xyh2BLH(_xyh, ref _blh);
                }
                else
                {
                    // Which geodetic field is used depends on the point type. If the point matches
                    // none of the three types, _blh keeps its previous value and _xyh is
                    // recomputed from it.
                    if (frmPointFromList.Instance.ReturnPt is StorePoint)
                    {
                        _blh = (frmPointFromList.Instance.ReturnPt as StorePoint).Blh84;
                        tb_BLH_B.data = _blh.B;
                        tb_BLH_L.data = _blh.L;
                        tb_BLH_H.data = _blh.H;
                    }
                    else if (frmPointFromList.Instance.ReturnPt is ControlPoint)
                    {
                        _blh = (frmPointFromList.Instance.ReturnPt as ControlPoint).Blh;
                        tb_BLH_B.data = _blh.B;
                        tb_BLH_L.data = _blh.L;
                        tb_BLH_H.data = _blh.H;
                    }
                    else if (frmPointFromList.Instance.ReturnPt is StakePoint)
                    {
                        Document.xyh2BLH((frmPointFromList.Instance.ReturnPt as StakePoint).Xyh, ref _blh);
                        tb_BLH_B.data = _blh.B;
                        tb_BLH_L.data = _blh.L;
                        tb_BLH_H.data = _blh.H;
                    }
                    Document.BLH2XYh(_blh, ref _xyh);
                }
            }
        }
        /// <summary>
        /// 获取天线高
        /// </summary>
        private void btnAntennaHeiht_Click(object sender, EventArgs e)
        {
            // The wait cursor only covers building the dialog; it is reset before the dialog is
            // shown.
            Cursor.Current = Cursors.WaitCursor;
            ctlAntennaManager ctlManger = new ctlAntennaManager();
            ctlManger.Ant = Document.EnvironmentSet.AntBase;
            frmFrame f = new frmFrame(ctlManger);
            // Hooks the frame's OK button so that OK saves the antenna settings through
            // btOK_Click.
            f.btOK.Click += new System.EventHandler(this.btOK_Click);
            Cursor.Current = Cursors.Default;
            f.Boss = this;
            f.ShowDialog();
            // Runs after the dialog closes, whatever button closed it, and shows the base
            // antenna's current pole vertical height.
            tbAntennaHeight.Text = Document.EnvironmentSet.AntBase.PoleVerticalHeight.ToString(R.Str_0_0000);
        }

        /// <summary>
        /// 切换状态改变时坐标格式改变
        /// </summary>
        private void rbBLH_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck. When rbBLH becomes checked, the boxes still hold
            // plane values, so they are read into _xyh and converted before the labels and input
            // types change.
            if (rbBLH.Checked)
            {
                _xyh.x = tb_BLH_B.data;
                _xyh.y = tb_BLH_L.data;
                _xyh.h = tb_BLH_H.data;
                Document.xyh2BLH(_xyh, ref _blh);
                labelB.Text = "B:";
                labelL.Text = "L:";
                labelH.Text = "H:";
                tb_BLH_B.InputType = InputType.Latitude;
                tb_BLH_L.InputType = InputType.Longitude;
                tb_BLH_B.data = _blh.B;
                tb_BLH_L.data = _blh.L;
                tb_BLH_H.data = _blh.H;
            }
            else
            {
                // The reverse case: the boxes still hold geodetic values, which are converted to
                // plane form. Input type becomes Float because x/y are not angles.
                _blh.B = tb_BLH_B.data;
                _blh.L = tb_BLH_L.data;
                _blh.H = tb_BLH_H.data;
                Document.BLH2XYh(_blh, ref _xyh);
                labelB.Text = NorX;
                labelL.Text = EorY;
                labelH.Text = ZorH;
                tb_BLH_B.InputType = InputType.Float;
                tb_BLH_L.InputType = InputType.Float;
                tb_BLH_B.Text = _xyh.x.ToString(R.Str_0_0000);
                tb_BLH_L.Text = _xyh.y.ToString(R.Str_0_0000);
                tb_BLH_H.Text = _xyh.h.ToString(R.Str_0_0000);
            }
        }
         
        /// <summary>
        /// 设置接收机为基准站
        /// </summary>
        public void buttonSetRemoteBase_Click(object sender, EventArgs e)
        {
            // Rebuilds _blh from whatever the boxes show, converting from plane coordinates first
            // when needed, so the sent position matches the screen.
            if (rbBLH.Checked)
            {
                _blh.B = tb_BLH_B.data;
                _blh.L = tb_BLH_L.data;
                _blh.H = tb_BLH_H.data;
            }
            else
            {
                _xyh.x = tb_BLH_B.data;
                _xyh.y = tb_BLH_L.data;
                _xyh.h = tb_BLH_H.data;
                Document.xyh2BLH(_xyh, ref _blh);
            }
            // Index 0 is RemoteStaion, 1 is Staion and 2 is MovingStation. Any other index leaves
            // the previous BaseType.
            if (ComboBoxBaseType.SelectedIndex == 0)
            {
                OemBaseStationProperty.BaseType = QUADATIA.CommunicationLibrary.BaseType.RemoteStaion;
            }
            else if (ComboBoxBaseType.SelectedIndex == 1)
            {
                OemBaseStationProperty.BaseType = QUADATIA.CommunicationLibrary.BaseType.Staion;
            }
            else if (ComboBoxBaseType.SelectedIndex == 2)
            {
                OemBaseStationProperty.BaseType = QUADATIA.CommunicationLibrary.BaseType.MovingStation;
            }

            // Indices 0–4 map in order to BJZhong, CGCS2000, GPS84, WGS84 and OSGB36. Any other
            // index keeps the previous RefType_Out.
            if (ComboBoxRefType.SelectedIndex == 0)
            {
                OemBaseStationProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.BJZhong;
            }
            else if (ComboBoxRefType.SelectedIndex == 1)
            {
                OemBaseStationProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.CGCS2000;
            }
            else if (ComboBoxRefType.SelectedIndex == 2)
            {
                OemBaseStationProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.GPS84;
            }
            else if (ComboBoxRefType.SelectedIndex == 3)
            {
                OemBaseStationProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.WGS84;
            }
            else if (ComboBoxRefType.SelectedIndex == 4)
            {
                OemBaseStationProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.OSGB36;
            }


            try
            {
                // Reads the cutoff from the combo's text. Text that does not parse as an integer
                // falls back to 5.
                OemBaseStationProperty.ecutoff = int.Parse(ComboBoxGPScutoff.Text);
            }
            catch { OemBaseStationProperty.ecutoff = 5; }
            OemBaseStationProperty.BLH84 = _blh;
            // Adds the base antenna height to the sent height. For example, a ground H of 50.0
            // with AntH 1.8 sends 51.8.
            OemBaseStationProperty.BLH84.H += Document.EnvironmentSet.AntBase.AntH;
            (Document.EnvironmentSet.Gps.DataAnalyzer as QUADATIA.CommunicationLibrary.ProtocolNovatel).SetRemoteBase(OemBaseStationProperty);
            // A call with a null sender sends the settings but shows no confirmation message.
            if (sender != null)
            {
                MessageBox.Show(Properties.Resources.Msg_SetSucceed);
            }
        }
        void BasePos_GetNewData(QUADATIA.CommunicationLibrary.BasePoint m)
        {
            // Removes itself first, so later base position messages do not overwrite the user's
            // edits.
            Document.GpsMsg.BasePos.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.BasePoint>.GetNewDataHandler(BasePos_GetNewData);
            // The box updates are wrapped in a delegate and run on the UI thread via Invoke, since
            // this handler is raised by the data source.
            EventHandler showBase = new EventHandler(delegate(object obj, EventArgs arg)
            {
                if (m.IsBLH)
                {
                    _blh = m.posBLH;
                }
                else
                {
                    // An ECEF XYZ position is converted to B/L/H using the WGS84 semi-major axis
                    // and inverse flattening.
                    QUADATIA.CoordLib.Coord.XtoB(6.378137E+06, 298.257223563, m.posXYZ.X, m.posXYZ.Y, m.posXYZ.Z, ref _blh.B, ref _blh.L, ref _blh.H);
                }
                Document.BLH2XYh(_blh, ref _xyh);
                if (rbBLH.Checked)
                {
                    tb_BLH_B.data = _blh.B;
                    tb_BLH_L.data = _blh.L;
                    tb_BLH_H.data = _blh.H;
                }
                else
                {
                    tb_BLH_B.Text = _xyh.x.ToString(R.Str_0_0000);
                    tb_BLH_L.Text = _xyh.y.ToString(R.Str_0_0000);
                    tb_BLH_H.Text = _xyh.h.ToString(R.Str_0_0000);
                }
            });
            try
            {
                // Any exception from Invoke or the update is swallowed, and the boxes stay
                // unchanged.
                this.Invoke(showBase);
            }
            catch { }
        }
        /// <summary>
        /// 转接天线设置的按钮事件
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender is the frame's OK button, and the frame sits two parents above it. If
                // either lookup fails, the method returns without saving.
                frmFrame f = ((Control)sender).Parent.Parent as frmFrame;
                if (f == null) return;
                ctlAntennaManager ctlManger = f.InnerControl as ctlAntennaManager;
                if (ctlManger == null) return;
                ctlManger.btSave_Click(ctlManger.btSave, e);
            }
            catch { }
        }
        /// <summary>
        /// 校正坐标显示格式
        /// </summary>
        private void InitiaNEZ()
        {
            // The plane-coordinate captions switch between x/y/h and N/E/Z naming according to the
            // IsShowXYH survey setting.
            rbxyh.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }
        #endregion

        #region 快捷键
        protected override void RegistAccelerator()
        {
            // Keys F, A and Return run the same handlers as the three buttons.
            base.AddKey(this.btnFromLib, Keys.F, new EventHandler(buttonFromLib_Click));
            base.AddKey(this.btnAntennaHeiht, Keys.A, new EventHandler(btnAntennaHeiht_Click));
            base.AddKey(this.buttonSetRemoteBase, Keys.Return, new EventHandler(buttonSetRemoteBase_Click));
        }
        #endregion
    }
}
