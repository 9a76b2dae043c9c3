/*
 * Shows the base station's latest position as plane coordinates, takes a known target point for it
 * (as plane x/y/h or as B/L/H, chosen by checkBoxXYH), and turns the two into B, L and H offsets
 * stored in the project's regulate point. Initialize clones the project's Regulate into
 * AutoRegulatePoint, reads the base position once and subscribes to live base updates. Release
 * undoes that subscription and changes the log requests. _blh and _xyh are shared by Initialize
 * and BasePos_GetNewData, and btSetBaseAutomatic_Click reads _blh, so the set button uses whatever
 * position arrived last.
 */
using System;
using System.Windows.Forms;

using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;
using ElviTor;
namespace ElviTor
{
    public partial class ctlSetAutomatic : UserControlEx
    {
        /// <summary>
        /// Clone of Document.ProjectData.Regulate taken in Initialize; edits land in the project
        /// only when btSetBaseAutomatic_Click assigns a clone of it back.
        /// </summary>
        private RegulatePoint AutoRegulatePoint;
        /// <summary>
        /// Latest base position as B, L, H, overwritten by Initialize and by every
        /// BasePos_GetNewData call.
        /// </summary>
        BLH _blh = new BLH();
        XYH _xyh = new XYH();
        public ctlSetAutomatic()
        {
            InitializeComponent();
        }
        protected override void Initialize()
        {
            base.Initialize();
            AutoRegulatePoint = (RegulatePoint)Document.ProjectData.Regulate.Clone();
            // The base position arrives either as B/L/H or as Cartesian XYZ; XYZ is converted into
            // _blh with the same ellipsoid constants used in BasePos_GetNewData.
            if (Document.Gps.DataAnalyzer.Msg.BasePos.Data.IsBLH)
            {
                _blh = Document.Gps.DataAnalyzer.Msg.BasePos.Data.posBLH;
            }
            else
            {
                QUADATIA.CoordLib.Coord.XtoB(6378137.0, 298.257223563,
                                        Document.Gps.DataAnalyzer.Msg.BasePos.Data.posXYZ.X,
                                        Document.Gps.DataAnalyzer.Msg.BasePos.Data.posXYZ.Y,
                                        Document.Gps.DataAnalyzer.Msg.BasePos.Data.posXYZ.Z,
                                        ref _blh.B, ref _blh.L, ref _blh.H);
            }
            // The boxes named tbCurB/L/H are filled with the plane x, y and h, not with B, L and
            // H.
            Document.BLH2XYh(_blh, ref _xyh);
            tbCurB.data = _xyh.x;
            tbCurL.data = _xyh.y;
            tbCurH.data = _xyh.h;
            Document.Analyzer.MixLog(new RequestLog(QUADATIA.CommunicationLibrary.LogData.Mangnetic, LogType.AddList),
                             new RequestLog(QUADATIA.CommunicationLibrary.LogData.ReferenceData, LogType.AddList));
            // This handler must be detached in Release, or the event keeps calling into this
            // control.
            Document.GpsMsg.BasePos.GetNewData += new RealTimeData<BasePoint>.GetNewDataHandler(BasePos_GetNewData);
            // checkBoxXYH starts checked, so the handler call at the end of InitiaNEZ treats the
            // zero target values as B/L/H and converts them to plane values.
            InitiaNEZ();
            tbAntennaHeight.Text = (Document.EnvironmentSet.AntBase.PoleVerticalHeight).ToString("F3");
        }
        protected override void Release()
        {
            // A new delegate instance can be used for removal because delegates compare equal by
            // target and method.
            Document.GpsMsg.BasePos.GetNewData -= new RealTimeData<BasePoint>.GetNewDataHandler(BasePos_GetNewData);
            // Switches the requests back to Satellite, ReferenceData and Speed and drops the
            // Mangnetic log added in Initialize.
            Document.Analyzer.MixLog(new RequestLog(QUADATIA.CommunicationLibrary.LogData.Satellite, LogType.AddList),
                                       new RequestLog(QUADATIA.CommunicationLibrary.LogData.ReferenceData, LogType.AddList),
                                       new RequestLog(QUADATIA.CommunicationLibrary.LogData.Speed, LogType.AddList),
                                    new RequestLog(QUADATIA.CommunicationLibrary.LogData.Mangnetic, LogType.RemoveList));

            base.Release();
        }
        private void btnAntennaHeiht_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ctlAntennaManager ctl = new ctlAntennaManager();
            ctl.Ant = Document.EnvironmentSet.AntBase;

            frmFrame frm = new frmFrame(ctl);
            frm.btOK.Click += new EventHandler(btOK_Click);
            Cursor.Current = Cursors.Default;
            frm.Boss = this;
            frm.ShowDialog();
                // Runs after the modal dialog closes, whether or not OK was pressed, so the box
                // mirrors AntBase.
                tbAntennaHeight.Text = (Document.EnvironmentSet.AntBase.PoleVerticalHeight).ToString("F3");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button sits two parents below the frmFrame; if that chain or the inner
                // control is not the expected type, nothing is saved, and any exception is
                // discarded.
                frmFrame dlg = (frmFrame)((((Control)sender).Parent).Parent) as frmFrame;
                if (dlg == null)
                {
                    return;
                }

                ctlAntennaManager ant = dlg.InnerControl as ctlAntennaManager;
                if (ant == null)
                {
                    return;
                }

                ant.btSave_Click(ant.btSave, e);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Axis captions for the plane mode; InitiaNEZ sets them before it first runs
        /// checkBoxXYH_CheckStateChanged, which reads them.
        /// </summary>
        private string NorX, EorY, ZorH;
        /// <summary>
        /// Converts the target values already entered into the other representation, so the same
        /// point survives a mode switch; checked means the boxes hold plane x/y/h, unchecked means
        /// B/L/H, with Y then entered as a longitude.
        /// </summary>
        private void checkBoxXYH_CheckStateChanged(object sender, EventArgs e)
        {
            double oldX = tbDstX.data;
            double oldY = tbDstY.data;
            double oldH = tbDstH.data;
            double newX = 0;
            double newY = 0;
            double newH = 0;
            if (checkBoxXYH.Checked)
            {
                Document.BLH2XYh(oldX, oldY, oldH, ref newX, ref newY, ref newH);
                label_x.Text = NorX;
                label_y.Text = EorY;
                label_h.Text = ZorH;
                tbDstX.InputType = InputType.MustDoubleSign;
                tbDstY.InputType = InputType.MustDoubleSign;
            }
            else
            {
                Document.xyh2BLH(oldX, oldY, oldH, ref newX, ref newY, ref newH);
                label_x.Text = Language.DefaultLanguage["L_default_250"];
                label_y.Text = Language.DefaultLanguage["L_default_251"];
                label_h.Text = Language.DefaultLanguage["L_default_252"];
                tbDstX.InputType = InputType.Double;
                tbDstY.InputType = InputType.LongitudeDouble;
            }
            tbDstX.data = newX;
            tbDstY.data = newY;
            tbDstH.data = newH;
        }

        /// <summary>
        /// Source is the measured base with the antenna height taken off H, target is the entered
        /// point, and each offset is source minus target: e.g. base H 52.300 with antenna 1.800
        /// gives SH 50.500, and a target TH of 50.000 gives Dh 0.500. Both IsUsing branches store
        /// the same values.
        /// </summary>
        private void btSetBaseAutomatic_Click(object sender, EventArgs e)
        {
            AutoRegulatePoint.SB = _blh.B;
            AutoRegulatePoint.SL = _blh.L;
            AutoRegulatePoint.SH = _blh.H - tbAntennaHeight.data;
            XYH tempxyh = new XYH();
            if (checkBoxXYH.Checked)
            {
                tempxyh.x = tbDstX.data;
                tempxyh.y = tbDstY.data;
                tempxyh.h = tbDstH.data;
                Document.xyh2BLH(tempxyh.x, tempxyh.y, tempxyh.h, ref AutoRegulatePoint.TB, ref AutoRegulatePoint.TL, ref AutoRegulatePoint.TH);
            }
            else
            {
                AutoRegulatePoint.TB = tbDstX.data;
                AutoRegulatePoint.TL = tbDstY.data;
                AutoRegulatePoint.TH = tbDstH.data;
            }
            double siteB = AutoRegulatePoint.SB - AutoRegulatePoint.TB;
            double siteL = AutoRegulatePoint.SL - AutoRegulatePoint.TL;
            double siteH = AutoRegulatePoint.SH - AutoRegulatePoint.TH;
            if (AutoRegulatePoint.IsUsing)
            {
                AutoRegulatePoint.Db = siteB;
                AutoRegulatePoint.Dl = siteL;
                AutoRegulatePoint.Dh = siteH;
            }
            else
            {
                AutoRegulatePoint.Db = siteB;
                AutoRegulatePoint.Dl = siteL;
                AutoRegulatePoint.Dh = siteH;
            }
            AutoRegulatePoint.IsUsing = true;
            Document.ProjectData.Regulate = (RegulatePoint)AutoRegulatePoint.Clone();

            Document.ProjectData.SaveProject();
            // A null sender stores the offsets without the message box.
            if (sender != null) MessageBox.Show(ElviTor.Properties.Resources.Msg_SetSucceed + ":" + ElviTor.Properties.Resources.Msg_Pt_Check);
        }
        /// <summary>
        /// The event may come from a non-UI thread, so the update is marshalled through Invoke; any
        /// exception, for example once the handle is gone, is discarded.
        /// </summary>
        void BasePos_GetNewData(BasePoint m)
        {
            try
            {
                Invoke(new EventHandler(delegate
                {
                    if (m.IsBLH)
                    {
                        _blh = m.posBLH;
                    }
                    else
                    {
                        QUADATIA.CoordLib.Coord.XtoB(6378137.0, 298.257223563, m.posXYZ.X, m.posXYZ.Y, m.posXYZ.Z, ref _blh.B, ref _blh.L, ref _blh.H);
                    }
                    Document.BLH2XYh(_blh, ref _xyh);
                    tbCurB.data = _xyh.x;
                    tbCurL.data = _xyh.y;
                    tbCurH.data = _xyh.h;
                }));
            }
            catch { }
        }
        /// <summary>
        /// 初始化坐标系后关联
        /// </summary>
        private void InitiaNEZ()
        {
            // Captions depend on Document.SurveySet.IsShowXYH, which chooses between x/y/h and
            // N/E/Z naming.
            label3.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label4.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            label5.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            checkBoxXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            checkBoxXYH_CheckStateChanged(new object(), new EventArgs());
        }

        protected override void RegistAccelerator()
        {
            // Alt-style shortcuts: A opens the antenna dialog, Y applies the base offsets.
            AddKey(btnAntennaHeiht, Keys.A, btnAntennaHeiht_Click);
            AddKey(btSetBaseAutomatic, Keys.Y, btSetBaseAutomatic_Click);
        }
    }
}
