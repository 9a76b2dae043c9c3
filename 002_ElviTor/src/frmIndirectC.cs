/*
 * Computes a point P on the line through two plane points A and B, extended past B by a
 * user-entered distance L1, with its height extrapolated along the A–B slope, and lets the user
 * store it. The same X/Y/H text boxes edit both A and B. The combo box chooses which point is
 * being edited, and its change handler writes the boxes back into the previously edited point
 * before it loads the newly chosen one. A and B can also be filled from the GPS position, the
 * point list dialog or the graph dialog. A point counts as entered only once its PointName is "A"
 * or "B", and compute requires both. Storing is enabled only after a successful compute.
 */
using System;
using System.Windows.Forms;

using CoordinateGeometry;

using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using ElviTor.Properties;

namespace ElviTor
{
    public partial class frmIndirectC : FormEx
    {
        public frmIndirectC()
        {
            InitializeComponent();

            // The three points must exist before the combo index is set below, because that
            // assignment can raise SelectedIndexChanged, which reads and writes _stpA and _stpB.
            _stpA = new StorePoint();
            _stpB = new StorePoint();
            _stpP = new StorePoint();

            // If the index changes here, the change handler runs with _count still at its default
            // 0, so it saves the current text box values into _stpA.
            comboBoxID.SelectedIndex = 0;

            this._count = 0;

            textBoxX.InputType = InputType.SimpleReal;
            textBoxY.InputType = InputType.SimpleReal;
            textBoxH.InputType = InputType.SimpleReal;

            // Store stays disabled until buttonCompute_Click produces a result in StpP.
            buttonStore.Enabled = false;
            label1.Text = Resources.Label_Text_IndirectC;

            InitiaNEZ();
        }

        /// <summary>
        /// Exposes the computed point. The compute and store handlers go through this property
        /// rather than through _stpP directly.
        /// </summary>
        public StorePoint StpP
        {
            get { return _stpP; }
            set { _stpP = value; }
        }

        #region Events

        // Accelerate.
        protected override void RegistAccelerator()
        {
            // Binds keys to buttons and handlers. Shift+Enter runs compute, and Escape closes the
            // form through the same handler as QUADATIAButton1.
            AddKey( buttonA, Keys.A, new EventHandler( buttonA_Click ) );
            AddKey( buttonB, Keys.B, new EventHandler( buttonB_Click ) );
            AddKey( buttonGPS, Keys.G, new EventHandler( buttonGPS_Click ), Resources.TxtDescription_GPS );
            AddKey( buttonList, Keys.L, new EventHandler( buttonList_Click ), Resources.TxtDescription_Lib );
            AddKey( buttonStore, Keys.S, new EventHandler( buttonStore_Click ) );
            AddKey( buttonGraph, Keys.T, new EventHandler( buttonGraph_Click ), Resources.TxtDescription_Graph );
            AddKey( buttonCompute, Keys.Shift | Keys.Enter,
                new EventHandler( buttonCompute_Click ) );
            //监听返回键short cut ＝Esc
            AddKey(QUADATIAButton1, Keys.Escape, new EventHandler(QUADATIAButton1_Click));
        }




        /// <summary>
        /// 按键盘上的返回键关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QUADATIAButton1_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// 测区创建时所选择的坐标系统
        /// </summary>
        private void InitiaNEZ()
        {
            //文本字段3中，直接显示，如x、y、h，如果不是会显示N、E、Z
            label4.Text = label16.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label6.Text = label15.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            label5.Text = label14.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }


        /// <summary>
        /// Because one set of text boxes serves both points, this first commits the boxes into the
        /// point selected before the change, which _count holds. It then reloads the boxes from the
        /// newly selected point, or blanks them if that point has not yet been named.
        /// </summary>
        private void comboBoxID_SelectedIndexChanged( object sender, EventArgs e )
        {
            switch ( this._count )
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
            }

            // _count must be updated between the save and the load, or the next change would
            // commit the boxes into the wrong point.
            this._count = comboBoxID.SelectedIndex;

            switch ( this._count )
            {
                case 0:
                    if ( _stpA.PointName != null &&
                         _stpA.PointName.Equals( "A" ) )
                    {
                        textBoxX.Text = _stpA.Xyh.x.ToString( "f3" );
                        textBoxY.Text = _stpA.Xyh.y.ToString( "f3" );
                        textBoxH.Text = _stpA.Xyh.h.ToString( "f3" );
                    }
                    else
                    {
                        textBoxX.Text =
                            textBoxY.Text = textBoxH.Text = String.Empty;
                    }
                    break;
                case 1:
                    if ( _stpB.PointName != null &&
                         _stpB.PointName.Equals( "B" ) )
                    {
                        textBoxX.Text = _stpB.Xyh.x.ToString( "f3" );
                        textBoxY.Text = _stpB.Xyh.y.ToString( "f3" );
                        textBoxH.Text = _stpB.Xyh.h.ToString( "f3" );
                    }
                    else
                    {
                        textBoxX.Text =
                            textBoxY.Text = textBoxH.Text = String.Empty;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only changes the combo selection. The change handler does the save and reload.
        /// </summary>
        private void buttonA_Click( object sender, EventArgs e )
        {
            comboBoxID.SelectedIndex = 0;
        }

        private void buttonB_Click( object sender, EventArgs e )
        {
            comboBoxID.SelectedIndex = 1;
        }

        /// <summary>
        /// Fills the selected point from the live GPS fix, or from demo data. The antenna height
        /// and the project's Db/Dl/Dh corrections are removed in geodetic coordinates before
        /// conversion to plane x/y/h. The Dx/Dy/Dh plane offsets are removed after conversion, so
        /// the order of the two correction groups matters.
        /// </summary>
        private void buttonGPS_Click( object sender, EventArgs e )
        {
            if ( Document.EnvironmentSet.Gps.IsConnected ||
                 Document.EnvironmentSet.Gps.IsDemo )
            {
                switch ( this.comboBoxID.SelectedIndex )
                {
                    case 0:
                        _stpA.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        _stpA.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;

                        _stpA.Blh84.B -= Document.ProjectData.Regulate.Db;
                        _stpA.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        _stpA.Blh84.H -= Document.ProjectData.Regulate.Dh;

                        Document.BLH2XYh( _stpA.Blh84, ref _stpA.Xyh );
                        _stpA.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        _stpA.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        _stpA.Xyh.h -= Document.ProjectData.truckpt.Dh;

                        _stpA.PointName = "A";

                        textBoxX.Text = _stpA.Xyh.x.ToString( "f3" );
                        textBoxY.Text = _stpA.Xyh.y.ToString( "f3" );
                        textBoxH.Text = _stpA.Xyh.h.ToString( "f3" );
                        break;
                    case 1:
                        _stpB.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        _stpB.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        _stpB.Blh84.B -= Document.ProjectData.Regulate.Db;
                        _stpB.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        _stpB.Blh84.H -= Document.ProjectData.Regulate.Dh;

                        Document.BLH2XYh( _stpB.Blh84, ref _stpB.Xyh );
                        _stpB.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        _stpB.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        _stpB.Xyh.h -= Document.ProjectData.truckpt.Dh;

                        _stpB.PointName = "B";

                        textBoxX.Text = _stpB.Xyh.x.ToString( "f3" );
                        textBoxY.Text = _stpB.Xyh.y.ToString( "f3" );
                        textBoxH.Text = _stpB.Xyh.h.ToString( "f3" );
                        break;
                }
            }
            else
            {
                // Neither a connection nor demo mode is available, so the selected point is left
                // unchanged.
                MessageBox.Show( Resources.Msg_GpsNotConnected );
            }
        }

        /// <summary>
        /// Opens the shared point-list dialog with BLH display turned off. On OK, only x, y and h
        /// of the returned point are copied; the point keeps its own name "A" or "B".
        /// </summary>
        private void buttonList_Click( object sender, EventArgs e )
        {
            frmPointFromList.Instance.IsShowBLH = false;

            if ( frmPointFromList.Instance.ShowDialog( this ) ==
                 DialogResult.OK )
            {
                switch ( this.comboBoxID.SelectedIndex )
                {
                    case 0:
                        _stpA.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        _stpA.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        _stpA.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        _stpA.PointName = "A";
                        this.textBoxX.Text = _stpA.Xyh.x.ToString( "f3" );
                        this.textBoxY.Text = _stpA.Xyh.y.ToString( "f3" );
                        this.textBoxH.Text = _stpA.Xyh.h.ToString( "f3" );
                        break;
                    case 1:
                        _stpB.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        _stpB.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        _stpB.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        _stpB.PointName = "B";
                        this.textBoxX.Text = _stpB.Xyh.x.ToString( "f3" );
                        this.textBoxY.Text = _stpB.Xyh.y.ToString( "f3" );
                        this.textBoxH.Text = _stpB.Xyh.h.ToString( "f3" );
                        break;
                }
            }
        }

        /// <summary>
        /// Works like the list button, using the point chosen in the graph dialog.
        /// </summary>
        private void buttonGraph_Click( object sender, EventArgs e )
        {
            if ( frmPointFromGraph.Instance.ShowDialog( this ) ==
                 DialogResult.OK )
            {
                switch ( this.comboBoxID.SelectedIndex )
                {
                    case 0:
                        _stpA.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        _stpA.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        _stpA.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        _stpA.PointName = "A";
                        this.textBoxX.Text = _stpA.Xyh.x.ToString( "f3" );
                        this.textBoxY.Text = _stpA.Xyh.y.ToString( "f3" );
                        this.textBoxH.Text = _stpA.Xyh.h.ToString( "f3" );
                        break;
                    case 1:
                        _stpB.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        _stpB.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        _stpB.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        _stpB.PointName = "B";
                        this.textBoxX.Text = _stpB.Xyh.x.ToString( "f3" );
                        this.textBoxY.Text = _stpB.Xyh.y.ToString( "f3" );
                        this.textBoxH.Text = _stpB.Xyh.h.ToString( "f3" );
                        break;
                }
            }
        }

        /// <summary>
        /// The current text boxes are committed first, so edits made without switching the combo
        /// box are included.
        /// </summary>
        private void buttonCompute_Click( object sender, EventArgs e )
        {
            switch ( this.comboBoxID.SelectedIndex )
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
            }

            this._L1 = textBoxL1.data;

            // Both points must have been named, which happens in the change handler, in the GPS,
            // list and graph handlers, or just above. Otherwise the input is rejected.
            if ( _stpA.PointName != null && _stpB.PointName != null &&
                 _stpA.PointName.Equals( "A" ) && _stpB.PointName.Equals( "B" ) )
            {
                // Coincident A and B in plan would make dis zero and give no direction for the
                // extension, so the compute stops here.
                if ( (Math.Abs( _stpA.Xyh.x - _stpB.Xyh.x ) < 1e-6) && (Math.Abs( _stpA.Xyh.y - _stpB.Xyh.y ) < 1e-6) )
                {
                    MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
                    return;
                }

                // P = B + L1 · (B − A)/|AB|, that is, L1 along the direction from A to B, measured
                // from B. Example: A(0,0), B(3,4), L1 = 5 gives dis = 5 and P = (6, 8). L1 = 0
                // gives P = B, and a negative L1 moves P back toward A.
                double dis = Math.Sqrt( (_stpB.Xyh.x - _stpA.Xyh.x) * (_stpB.Xyh.x - _stpA.Xyh.x) +
                                        (_stpB.Xyh.y - _stpA.Xyh.y) * (_stpB.Xyh.y - _stpA.Xyh.y) );

                StpP.Xyh.x = _stpB.Xyh.x + _L1 * (_stpB.Xyh.x - _stpA.Xyh.x) / dis;
                StpP.Xyh.y = _stpB.Xyh.y + _L1 * (_stpB.Xyh.y - _stpA.Xyh.y) / dis;

                //高程换算
                var deltaH = (_stpB.Xyh.h - _stpA.Xyh.h) * _L1 / Geometry.Distance(_stpA.Xyh.x, _stpA.Xyh.y, _stpB.Xyh.x, _stpB.Xyh.y);
                // The height keeps the A–B slope. In the example, with hA = 10, hB = 12 and a plan
                // distance of 5, deltaH = 2·5/5 = 2, so P.h = 14.
                StpP.Xyh.h = _stpB.Xyh.h + deltaH;

                // Fills P's geodetic coordinates from its plane coordinates, so the stored point
                // carries both.
                Document.xyh2BLH( StpP.Xyh, ref StpP.Blh84 );

                buttonStore.Enabled = true;

                textBoxPointX.Text = StpP.Xyh.x.ToString( "f3" );
                textBoxPointY.Text = StpP.Xyh.y.ToString( "f3" );
                textBoxPointH.Text = StpP.Xyh.h.ToString( "f3" );
            }
            else
            {
                MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
            }
        }

        private void buttonStore_Click( object sender, EventArgs e )
        {
            // The handler is also bound to the S key, so this check stops a store before any
            // compute and a second store of the same result.
            if ( !buttonStore.Enabled )
            {
                return;
            }

            StpP.Solution = 8;

            if ( frmStorePointEditor.Instance.ShowDialog( StpP, this ) ==
                DialogResult.OK )
            {
                // Both StoreTime entries are stamped with the current GPS time, and only when the
                // user confirms the editor.
                StpP.StoreTime[ 0 ] = StpP.StoreTime[ 1 ] = Document.GpsMsg.Time.Data.ToString( "yyyy-MM-dd HH:mm:ss" );
                // A clone is added instead of StpP itself, because StpP is reused and overwritten
                // by the next compute.
                Document.ProjectData.ListStore.Add( StpP.Clone() as StorePoint );

                //实时保存
                Document.ProjectData.ListStore.AppendFile( StpP );

                // Disabled again, so storing once more needs a new compute.
                buttonStore.Enabled = false;
            }
        }

        #endregion

        #region Private Member

        /// <summary>
        /// Index of the point (0 = A, 1 = B) whose values the X/Y/H text boxes currently hold.
        /// </summary>
        private int _count;
        /// <summary>
        /// Input points. A PointName of "A" or "B" marks a point as entered.
        /// </summary>
        private StorePoint _stpA;
        private StorePoint _stpB;
        private StorePoint _stpP;

        /// <summary>
        /// Distance from B to P along the A→B direction, taken from textBoxL1 on each compute.
        /// </summary>
        private Double _L1;

        #endregion
    }
}
