/*
 * Computes an unknown point P from two known points A and B and the distances L1 and L2 by
 * intersecting two circles, then lets the user store P in the project. One set of X/Y/H boxes
 * edits whichever of A or B the combo box selects. On each change of selection the boxes are saved
 * into the previously selected point and the newly selected one is loaded; _count remembers the
 * previous selection. A or B can be typed, taken from GPS, picked from the point list or picked on
 * the graph. Compute validates the inputs, fills _stpP and enables Store, and Store appends P to
 * the project list and file, then disables itself until the next compute.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI;
using CoordinateGeometry;

namespace ElviTor
{
    using QUADATIA.UI.Controls;
    public partial class frmIndirectB : FormEx
    {
        /// <summary>
        /// Index (0 = A, 1 = B) of the point the X/Y/H boxes currently show, read by
        /// comboBoxID_SelectedIndexChanged to know where to save the boxes before loading the next
        /// point.
        /// </summary>
        private int _count;
        /// <summary>
        /// A PointName of "A" on this point, or "B" on _stpB, is the marker the form uses to tell
        /// that the point has been filled; both the load and compute steps check it.
        /// </summary>
        private StorePoint _stpA;
        private StorePoint _stpB;
        /// <summary>
        /// Result point written by compute and read by StpP and by the store step.
        /// </summary>
        private StorePoint _stpP;
        /// <summary>
        /// Read from textBoxL1 at compute time and passed alongside A to the intersection, so it is
        /// the distance from A to P; _L2 likewise pairs with B.
        /// </summary>
        private double _L1;
        private double _L2;

        public frmIndirectB()
        {
            InitializeComponent();
            _stpA = new StorePoint();
            _stpB = new StorePoint();
            _stpP = new StorePoint();
            // Setting the index fires comboBoxID_SelectedIndexChanged while _count still has its
            // default 0. The handler therefore copies the boxes' current data into _stpA, names it
            // "A" and shows it.
            comboBoxID.SelectedIndex = 0;
            // Puts the tracker back to A after the handler has run.
            _count = 0;
            textBoxX.InputType = InputType.Float;
            textBoxY.InputType = InputType.Float;
            textBoxH.InputType = InputType.Float;
            // Store stays disabled until a compute succeeds.
            buttonStore.Enabled = false;
            label1.Text = Properties.Resources.Label_Text_IndirectB;
            InitiaNEZ();
        }

        /// <summary>
        /// Gives callers the result point; the setter replaces the object that compute and store
        /// write into.
        /// </summary>
        public StorePoint StpP
        {
            get { return _stpP; }
            set { _stpP = value; }
        }

        /// <summary>
        /// Works in two phases. First the boxes are saved into the point the old index names, then
        /// the point for the new index is loaded. Example: with A shown and B picked, _count is 0,
        /// so the boxes go into _stpA; _count becomes 1 and B's values appear, or blanks if B was
        /// never set.
        /// </summary>
        private void comboBoxID_SelectedIndexChanged(object sender, EventArgs e)
        {

            switch (_count)
            {
                case 0:
                    _stpA.Xyh.x = textBoxX.data;
                    _stpA.Xyh.y = textBoxY.data;
                    _stpA.Xyh.h = textBoxH.data;
                    _stpA.PointName = "A";
                    break;
                case 1:
                    _stpB.Xyh.x = textBoxX.data;
                    _stpB.Xyh.y = textBoxY.data;
                    _stpB.Xyh.h = textBoxH.data;
                    _stpB.PointName = "B";
                    break;
                default:
                    break;
            }

            // Must come after the save switch, since that switch needs the previous index.
            _count = comboBoxID.SelectedIndex;
            switch (_count)
            {
                case 0:
                    if (_stpA.PointName != null
                    && _stpA.PointName.Equals("A"))
                    {
                        // X and Y are shown with three decimals and H with four, the same formats
                        // used everywhere on this form.
                        textBoxX.Text = _stpA.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpA.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpA.Xyh.h.ToString("f4");
                    }
                    else
                    {
                        // A point that was never filled shows empty boxes rather than zeros.
                        textBoxX.Text =
                        textBoxY.Text =
                        textBoxH.Text = "";
                    }
                    break;
                case 1:
                    if (_stpB.PointName != null
                    && _stpB.PointName.Equals("B"))
                    {
                        textBoxX.Text = _stpB.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpB.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpB.Xyh.h.ToString("f4");
                    }
                    else
                    {
                        textBoxX.Text =
                        textBoxY.Text =
                        textBoxH.Text = "";
                    }
                    break;
                default:
                    break;
            }//switch_count
        }

        private void buttonA_Click(object sender, EventArgs e)
        {
            // Selecting through the combo box runs the save-and-load handler. WinForms raises no
            // event if A is already selected.
            comboBoxID.SelectedIndex = 0;
        }

        private void buttonB_Click(object sender, EventArgs e)
        {
            comboBoxID.SelectedIndex = 1;
        }

        private void buttonGPS_Click(object sender, EventArgs e)
        {
            // GPS data is used only when the receiver is connected or in demo mode; otherwise a
            // message is shown.
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                int index = comboBoxID.SelectedIndex;
                // 实际天线高
                switch (index)
                {
                    case 0:
						_stpA.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        // Corrections are applied in a fixed order: the antenna height first, then
                        // the project's B/L/H regulation offsets on the geodetic position, then
                        // conversion to plane coordinates, then the truckpt plane offsets.
                        _stpA.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        _stpA.Blh84.B -= Document.ProjectData.Regulate.Db;
                        _stpA.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        _stpA.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        // The conversion writes the plane coordinates into _stpA.Xyh through the
                        // ref argument.
                        Document.BLH2XYh(_stpA.Blh84, ref _stpA.Xyh);
                        _stpA.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        _stpA.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        _stpA.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        _stpA.PointName = "A";
                        textBoxX.Text = _stpA.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpA.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpA.Xyh.h.ToString("f4");

                        break;
                    case 1:
						_stpB.Blh84 = Document.GpsMsg.Position.Data.Blh84;
						_stpB.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        _stpB.Blh84.B -= Document.ProjectData.Regulate.Db;
                        _stpB.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        _stpB.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        Document.BLH2XYh(_stpB.Blh84, ref _stpB.Xyh);
                        _stpB.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        _stpB.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        _stpB.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        _stpB.PointName = "B";
                        textBoxX.Text = _stpB.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpB.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpB.Xyh.h.ToString("f4");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
            }

        }




        private void buttonList_Click(object sender, EventArgs e)
        {
            // The picker is told to hide BLH, since only plane coordinates are taken from it.
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                int index = comboBoxID.SelectedIndex;
                switch (index)
                {
                    case 0:
                        // Only x, y and h are copied, and the point keeps the name "A" rather than
                        // the picked point's name, so it still counts as filled.
                        _stpA.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        _stpA.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        _stpA.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        _stpA.PointName = "A";
                        textBoxX.Text = _stpA.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpA.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpA.Xyh.h.ToString("f4");
                        break;
                    case 1:
                        _stpB.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        _stpB.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        _stpB.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        _stpB.PointName = "B";
                        textBoxX.Text = _stpB.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpB.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpB.Xyh.h.ToString("f4");
                        break;
                    default:
                        break;
                }
            }
        }

        private void buttonGraph_Click(object sender, EventArgs e)
        {
            // Works like the list picker, but takes SelectPt from the graph dialog.
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                int index = comboBoxID.SelectedIndex;
                switch (index)
                {
                    case 0:
                        _stpA.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        _stpA.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        _stpA.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        _stpA.PointName = "A";
                        textBoxX.Text = _stpA.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpA.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpA.Xyh.h.ToString("f4");
                        break;
                    case 1:
                        _stpB.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        _stpB.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        _stpB.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        _stpB.PointName = "B";
                        textBoxX.Text = _stpB.Xyh.x.ToString("f3");
                        textBoxY.Text = _stpB.Xyh.y.ToString("f3");
                        textBoxH.Text = _stpB.Xyh.h.ToString("f4");
                        break;
                    default:
                        break;
                }
            }
        }

        private void buttonCompute_Click(object sender, EventArgs e)
        {
            // The selected point is re-read from its text boxes so that typed edits count.
            // Empty or non-numeric text is reported as invalid input.
            int i = comboBoxID.SelectedIndex;
            double dist;
            double x = 0, y = 0, h = 0;
            // Parsing is needed only when A or B is selected. A failed parse aborts before any
            // stored point is changed.
            if ((i == 0 || i == 1)
                && (!double.TryParse(textBoxX.Text, out x)
                    || !double.TryParse(textBoxY.Text, out y)
                    || !double.TryParse(textBoxH.Text, out h)))
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput, Properties.Resources.Msg_Title_Warning);
                return;
            }
            switch (i)
            {
                case 0:
                    _stpA.Xyh.x = x;
                    _stpA.Xyh.y = y;
                    _stpA.Xyh.h = h;
                    _stpA.PointName = "A";
                    break;
                case 1:
                    _stpB.Xyh.x = x;
                    _stpB.Xyh.y = y;
                    _stpB.Xyh.h = h;
                    _stpB.PointName = "B";
                    break;
                default:
                    break;
            }
            // Both distances must be positive for the compute to go ahead.
            _L1 = textBoxL1.data;
            _L2 = textBoxL2.data;
            // Both known points must be filled and both distances positive; otherwise the
            // invalid-input warning is shown.
            if (_stpA.PointName != null
                && _stpB.PointName != null
                && _stpA.PointName.Equals("A")
                && _stpB.PointName.Equals("B")
                && _L1 > 0
                && _L2 > 0)
            {
                dist = Geometry.Distance(_stpA.Xyh.x, _stpA.Xyh.y, _stpB.Xyh.x, _stpB.Xyh.y);
                // Circles of radius L1 around A and L2 around B meet only if dist ≤ L1 + L2 and
                // neither radius exceeds dist plus the other. Example: A–B = 100, L1 = 30, L2 = 60
                // gives 100 > 90, so it is rejected.
                if (dist > _L1 + _L2
                    || _L2 > dist + _L1
                    || _L1 > dist + _L2)
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                    return;
                }
                Intersection.GetIntersection(_stpA.Xyh.x,
                                             _stpA.Xyh.y,
                                             _stpB.Xyh.x,
                                             _stpB.Xyh.y,
                                             _L1, _L2,
                                             out _stpP.Xyh.x,
                                             out _stpP.Xyh.y);
                // Each point's height is weighted by the other point's distance, so the nearer point
                // counts more. For hA = 10, L1 = 30, hB = 20 and L2 = 70, the result is (700 + 600) / 100 = 13.
                _stpP.Xyh.h = (_stpA.Xyh.h * _L2 + _stpB.Xyh.h * _L1) / (_L1 + _L2);
                // Also fills the geodetic coordinates, so the stored point carries both forms.
                Document.xyh2BLH(_stpP.Xyh, ref _stpP.Blh84);
                // Store becomes available only after a successful compute.
                buttonStore.Enabled = true;
                textBoxPointX.Text = _stpP.Xyh.x.ToString("f3");
                textBoxPointY.Text = _stpP.Xyh.y.ToString("f3");
                textBoxPointH.Text = _stpP.Xyh.h.ToString("f4");
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput,Properties.Resources.Msg_Title_Warning);
            }
        }

        private void buttonStore_Click(object sender, EventArgs e)
        {
            // The early return makes the handler do nothing while Store is disabled, whichever way
            // it is invoked, including the S key.
            if (!buttonStore.Enabled)
            {
                return;
            }
            _stpP.Solution = 8;
            // The editor receives _stpP itself; cancelling returns without storing and leaves
            // Store enabled.
            if (frmStorePointEditor.Instance.ShowDialog(_stpP, this) != DialogResult.OK)
                return;
            // Both store-time entries get the current GPS message time, formatted down to
            // milliseconds.
            _stpP.StoreTime[0] = _stpP.StoreTime[1] =
                Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss:fff");

            // The list receives a clone, while the file append is given _stpP itself.
            Document.ProjectData.ListStore.Add(_stpP.Clone() as StorePoint);
            Document.ProjectData.ListStore.AppendFile(_stpP);

            // Disabling Store prevents the same result from being stored twice until compute runs
            // again.
            buttonStore.Enabled = false;
        }




        #region Accelerator
        /// <summary>
        /// Maps keys to the same handlers as the buttons: A and B select a point, G, L and T fetch
        /// it from GPS, the list or the graph, S stores, Shift+Enter computes and Escape closes.
        /// The G, L and T bindings also carry a description text.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(buttonA, Keys.A, new EventHandler(buttonA_Click));
            AddKey(buttonB, Keys.B, new EventHandler(buttonB_Click));
            AddKey(buttonGPS, Keys.G, new EventHandler(buttonGPS_Click), Properties.Resources.TxtDescription_GPS);
            AddKey(QUADATIAButton2, Keys.L, new EventHandler(buttonList_Click), Properties.Resources.TxtDescription_Lib);
            AddKey(buttonStore, Keys.S, new EventHandler(buttonStore_Click));
            AddKey(QUADATIAButton1, Keys.T, new EventHandler(buttonGraph_Click), Properties.Resources.TxtDescription_Graph);
            AddKey(buttonCompute, Keys.Enter | Keys.Shift, new EventHandler(buttonCompute_Click));
            AddKey(QUADATIAButton3, Keys.Escape, new EventHandler(this.QUADATIAButton3_Click));
        }
        #endregion
        private void QUADATIAButton3_Click(object sender, EventArgs e)
        {
            // The designer gives this button the Cancel dialog result, and Escape reaches it
            // through the accelerator.
            this.Close();
        }
        /// <summary>
        /// 设置NEZ
        /// </summary>
        private void InitiaNEZ()
        {
            // Each axis caption appears on two labels, one for the known-point boxes and one for
            // the result boxes. The caption text depends on IsShowXYH.
            this.label4.Text = this.label16.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            this.label6.Text = this.label15.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            this.label5.Text = this.label14.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }
    }
}
