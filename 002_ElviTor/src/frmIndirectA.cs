/*
 * Computes an unknown point as the intersection of line AB with line CD in plane coordinates, and
 * takes its height as the mean of heights interpolated along both lines. The operator fills the
 * four points A–D one at a time. The combo box, or buttons A–D and their keys, picks the active
 * point, whose x, y and h come from the text boxes, the GPS position, the point list or the graph
 * view. Switching the active point saves the text boxes into the previous point and loads the new
 * one, and a marker name on each point records that it has been filled. Compute needs all four
 * points marked; it fills the result and enables Store, which writes the result to the project
 * store list and file.
 */
using System;
using System.Windows.Forms;
using CoordinateGeometry;
using ElviTor.Properties;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public partial class frmIndirectA : FormEx
	{
		/// <summary>
		/// Index of the point the text boxes currently belong to. The selection handler reads it to
		/// know where to save the old values before it switches to the new index.
		/// </summary>
		private int _count;

		/// <summary>
		/// A and B are the ends of the first line; their PointName is set to a fixed marker only
		/// once the point has been filled.
		/// </summary>
		private QUADATIA.Data.StorePoint _stpA;

		private QUADATIA.Data.StorePoint _stpB;

		/// <summary>
		/// C and D are the ends of the second line, marked the same way as A and B.
		/// </summary>
		private QUADATIA.Data.StorePoint _stpC;

		private QUADATIA.Data.StorePoint _stpD;

		private QUADATIA.Data.StorePoint _stpP;

		/// <summary>
		/// Result of the last successful computation. The store list gets a copy of it.
		/// </summary>
		public QUADATIA.Data.StorePoint StpP
		{
			get
			{
				return this._stpP;
			}
			set
			{
				this._stpP = value;
			}
		}

		public frmIndirectA()
		{
			this.InitializeComponent();
			this._stpA = new QUADATIA.Data.StorePoint();
			this._stpB = new QUADATIA.Data.StorePoint();
			this._stpC = new QUADATIA.Data.StorePoint();
			this._stpD = new QUADATIA.Data.StorePoint();
			this._stpP = new QUADATIA.Data.StorePoint();
			// The points must exist before this line, because setting the index raises the
			// selection handler, which writes the current text-box values into the point at
			// _count.
			this.comboBoxID.SelectedIndex = 0;
			this._count = 0;
			this.textBoxX.InputType = QUADATIA.UI.InputType.SINGLE;
			this.textBoxY.InputType = QUADATIA.UI.InputType.SINGLE;
			this.textBoxH.InputType = QUADATIA.UI.InputType.SINGLE;
			this.label1.Text = Resources.Label_Text_IndirectA;
			// Runs after InitializeComponent so the axis labels it sets overwrite the designer
			// text.
			this.InitiaNEZ();
		}

		/// <summary>
		/// Buttons A–D only change the selection; saving and loading the text boxes happens in
		/// comboBoxID_SelectedIndexChanged.
		/// </summary>
		private void buttonA_Click(object sender, EventArgs e)
		{
			this.comboBoxID.SelectedIndex = 0;
		}

		private void buttonB_Click(object sender, EventArgs e)
		{
			this.comboBoxID.SelectedIndex = 1;
		}

		private void buttonC_Click(object sender, EventArgs e)
		{
			this.comboBoxID.SelectedIndex = 2;
		}

		private void buttonD_Click(object sender, EventArgs e)
		{
			this.comboBoxID.SelectedIndex = 3;
		}

		/// <summary>
		/// Works in two steps: it commits the text boxes to the point that was active, then shows
		/// the newly selected point. Typed values are kept when the user moves between A–D.
		/// </summary>
		private void comboBoxID_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Still holds the old index here, so the values go to the point being left. For
			// example, moving from B to C stores the boxes into B and marks B.
			switch (this._count)
			{
			case 0:
				this._stpA.Xyh.x = this.textBoxX.data;
				this._stpA.Xyh.y = this.textBoxY.data;
				this._stpA.Xyh.h = this.textBoxH.data;
				this._stpA.PointName = "检A";
				break;
			case 1:
				this._stpB.Xyh.x = this.textBoxX.data;
				this._stpB.Xyh.y = this.textBoxY.data;
				this._stpB.Xyh.h = this.textBoxH.data;
				this._stpB.PointName = "检B";
				break;
			case 2:
				this._stpC.Xyh.x = this.textBoxX.data;
				this._stpC.Xyh.y = this.textBoxY.data;
				this._stpC.Xyh.h = this.textBoxH.data;
				this._stpC.PointName = "检C";
				break;
			case 3:
				this._stpD.Xyh.x = this.textBoxX.data;
				this._stpD.Xyh.y = this.textBoxY.data;
				this._stpD.Xyh.h = this.textBoxH.data;
				this._stpD.PointName = "检D";
				break;
			}
			// Updated only after the save, so the switch below loads the new point instead of the
			// one just written.
			this._count = this.comboBoxID.SelectedIndex;
			switch (this._count)
			{
			case 0:
				// A point without its marker shows 0.000 in all three boxes rather than stale
				// coordinates.
				if (this._stpA.PointName != null && this._stpA.PointName.Equals("检A"))
				{
					this.textBoxX.Text = this._stpA.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpA.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpA.Xyh.h.ToString("0.000");
				}
				else
				{
					this.textBoxX.Text = "0.000";
					this.textBoxY.Text = "0.000";
					this.textBoxH.Text = "0.000";
				}
				break;
			case 1:
				if (this._stpB.PointName != null && this._stpB.PointName.Equals("检B"))
				{
					this.textBoxX.Text = this._stpB.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpB.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpB.Xyh.h.ToString("0.000");
				}
				else
				{
					this.textBoxX.Text = "0.000";
					this.textBoxY.Text = "0.000";
					this.textBoxH.Text = "0.000";
				}
				break;
			case 2:
				if (this._stpC.PointName != null && this._stpC.PointName.Equals("检C"))
				{
					this.textBoxX.Text = this._stpC.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpC.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpC.Xyh.h.ToString("0.000");
				}
				else
				{
					this.textBoxX.Text = "0.000";
					this.textBoxY.Text = "0.000";
					this.textBoxH.Text = "0.000";
				}
				break;
			case 3:
				if (this._stpD.PointName != null && this._stpD.PointName.Equals("检D"))
				{
					this.textBoxX.Text = this._stpD.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpD.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpD.Xyh.h.ToString("0.000");
					return;
				}
				this.textBoxX.Text = "0.000";
				this.textBoxY.Text = "0.000";
				this.textBoxH.Text = "0.000";
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Fills the active point from the current GPS fix. A demo connection is accepted as well
		/// as a live one.
		/// </summary>
		private void buttonGPS_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				switch (this.comboBoxID.SelectedIndex)
				{
                    case 0:
                        // Removes the antenna height and the project's B, L and H offsets from the
                        // raw fix before projecting it; the same steps repeat for each point.
                        this._stpA.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        this._stpA.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        this._stpA.Blh84.B -= Document.ProjectData.Regulate.Db;
                        this._stpA.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        this._stpA.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        // Projects the corrected geodetic position into the point's plane
                        // coordinates; the project's x, y and h offsets are then subtracted from
                        // the result.
                        Document.BLH2XYh(this._stpA.Blh84, ref this._stpA.Xyh);
                        this._stpA.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        this._stpA.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        this._stpA.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        // Marking the point lets Compute and the selection handler accept it.
                        this._stpA.PointName = "检A";
                        this.textBoxX.Text = this._stpA.Xyh.x.ToString("0.000");
                        this.textBoxY.Text = this._stpA.Xyh.y.ToString("0.000");
                        this.textBoxH.Text = this._stpA.Xyh.h.ToString("0.000");
                    break;

                    case 1:
                        this._stpB.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        this._stpB.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        this._stpB.Blh84.B -= Document.ProjectData.Regulate.Db;
                        this._stpB.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        this._stpB.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        Document.BLH2XYh(this._stpB.Blh84, ref this._stpB.Xyh);
                        this._stpB.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        this._stpB.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        this._stpB.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        this._stpB.PointName = "检B";
                        this.textBoxX.Text = this._stpB.Xyh.x.ToString("0.000");
                        this.textBoxY.Text = this._stpB.Xyh.y.ToString("0.000");
                        this.textBoxH.Text = this._stpB.Xyh.h.ToString("0.000");
                    break;
                    case 2:
                        this._stpC.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        this._stpC.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        this._stpC.Blh84.B -= Document.ProjectData.Regulate.Db;
                        this._stpC.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        this._stpC.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        Document.BLH2XYh(this._stpC.Blh84, ref this._stpC.Xyh);
                        this._stpC.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        this._stpC.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        this._stpC.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        this._stpC.PointName = "检C";
                        this.textBoxX.Text = this._stpC.Xyh.x.ToString("0.000");
                        this.textBoxY.Text = this._stpC.Xyh.y.ToString("0.000");
                        this.textBoxH.Text = this._stpC.Xyh.h.ToString("0.000");
                    break;
                    case 3:
                        this._stpD.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                        this._stpD.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                        this._stpD.Blh84.B -= Document.ProjectData.Regulate.Db;
                        this._stpD.Blh84.L -= Document.ProjectData.Regulate.Dl;
                        this._stpD.Blh84.H -= Document.ProjectData.Regulate.Dh;
                        Document.BLH2XYh(this._stpD.Blh84, ref this._stpD.Xyh);
                        this._stpD.Xyh.x -= Document.ProjectData.truckpt.Dx;
                        this._stpD.Xyh.y -= Document.ProjectData.truckpt.Dy;
                        this._stpD.Xyh.h -= Document.ProjectData.truckpt.Dh;
                        this._stpD.PointName = "检D";
                        this.textBoxX.Text = this._stpD.Xyh.x.ToString("0.000");
                        this.textBoxY.Text = this._stpD.Xyh.y.ToString("0.000");
                        this.textBoxH.Text = this._stpD.Xyh.h.ToString("0.000");
                    break;
				}
			}
			else
			{
				MessageBox.Show(Resources.Msg_GpsNotConnected);
			}
		}

		/// <summary>
		/// Copies x, y and h of the point chosen from the library into the active point; a
		/// cancelled dialog changes nothing.
		/// </summary>
		private void buttonList_Click(object sender, EventArgs e)
		{
			// Set before showing so the list opens without BLH display.
			frmPointFromList.Instance.IsShowBLH = false;
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				switch (this.comboBoxID.SelectedIndex)
				{
				case 0:
					// Only the coordinates are copied; the point's name is replaced by the marker,
					// so the chosen name is not kept.
					this._stpA.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
					this._stpA.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
					this._stpA.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
					this._stpA.PointName = "检A";
					this.textBoxX.Text = this._stpA.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpA.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpA.Xyh.h.ToString("0.000");
					break;
				case 1:
					this._stpB.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
					this._stpB.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
					this._stpB.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
					this._stpB.PointName = "检B";
					this.textBoxX.Text = this._stpB.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpB.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpB.Xyh.h.ToString("0.000");
					return;
				case 2:
					this._stpC.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
					this._stpC.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
					this._stpC.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
					this._stpC.PointName = "检C";
					this.textBoxX.Text = this._stpC.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpC.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpC.Xyh.h.ToString("0.000");
					return;
				case 3:
					this._stpD.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
					this._stpD.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
					this._stpD.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
					this._stpD.PointName = "检D";
					this.textBoxX.Text = this._stpD.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpD.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpD.Xyh.h.ToString("0.000");
					break;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Same as the list button, but the point comes from a pick on the graph view.
		/// </summary>
		private void buttonGraph_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				switch (this.comboBoxID.SelectedIndex)
				{
				case 0:
					this._stpA.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
					this._stpA.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
					this._stpA.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
					this._stpA.PointName = "检A";
					this.textBoxX.Text = this._stpA.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpA.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpA.Xyh.h.ToString("0.000");
					return;
				case 1:
					this._stpB.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
					this._stpB.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
					this._stpB.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
					this._stpB.PointName = "检B";
					this.textBoxX.Text = this._stpB.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpB.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpB.Xyh.h.ToString("0.000");
					return;
				case 2:
					this._stpC.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
					this._stpC.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
					this._stpC.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
					this._stpC.PointName = "检C";
					this.textBoxX.Text = this._stpC.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpC.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpC.Xyh.h.ToString("0.000");
					return;
				case 3:
					this._stpD.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
					this._stpD.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
					this._stpD.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
					this._stpD.PointName = "检D";
					this.textBoxX.Text = this._stpD.Xyh.x.ToString("0.000");
					this.textBoxY.Text = this._stpD.Xyh.y.ToString("0.000");
					this.textBoxH.Text = this._stpD.Xyh.h.ToString("0.000");
					break;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// First commits the visible text boxes to the active point, so values typed without
		/// switching still count. It then checks the inputs and computes the intersection.
		/// </summary>
		private void buttonCompute_Click(object sender, EventArgs e)
		{
			switch (this.comboBoxID.SelectedIndex)
			{
			case 0:
				this._stpA.Xyh.x = this.textBoxX.data;
				this._stpA.Xyh.y = this.textBoxY.data;
				this._stpA.Xyh.h = this.textBoxH.data;
				this._stpA.PointName = "检A";
				break;
			case 1:
				this._stpB.Xyh.x = this.textBoxX.data;
				this._stpB.Xyh.y = this.textBoxY.data;
				this._stpB.Xyh.h = this.textBoxH.data;
				this._stpB.PointName = "检B";
				break;
			case 2:
				this._stpC.Xyh.x = this.textBoxX.data;
				this._stpC.Xyh.y = this.textBoxY.data;
				this._stpC.Xyh.h = this.textBoxH.data;
				this._stpC.PointName = "检C";
				break;
			case 3:
				this._stpD.Xyh.x = this.textBoxX.data;
				this._stpD.Xyh.y = this.textBoxY.data;
				this._stpD.Xyh.h = this.textBoxH.data;
				this._stpD.PointName = "检D";
				break;
			}
			// All four markers must be present; a point that was never filled leaves a null or
			// other name and the user gets the invalid-input warning.
			if (this._stpA.PointName != null && this._stpB.PointName != null && this._stpC.PointName != null && this._stpD.PointName != null && this._stpA.PointName.Equals("检A") && this._stpB.PointName.Equals("检B") && this._stpC.PointName.Equals("检C") && this._stpD.PointName.Equals("检D"))
			{
				// Ends closer than 1E-06 in both x and y do not define a line, so the computation
				// stops with a warning. The next check does the same for C and D.
				if (Math.Abs(this._stpA.Xyh.x - this._stpB.Xyh.x) < 1E-06 && Math.Abs(this._stpA.Xyh.y - this._stpB.Xyh.y) < 1E-06)
				{
					MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
					return;
				}
				if (Math.Abs(this._stpC.Xyh.x - this._stpD.Xyh.x) < 1E-06 && Math.Abs(this._stpC.Xyh.y - this._stpD.Xyh.y) < 1E-06)
				{
					MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
					return;
				}
				MyLine line = new MyLine(this._stpA.Xyh.x, this._stpA.Xyh.y, this._stpB.Xyh.x, this._stpB.Xyh.y);
				MyLine line2 = new MyLine(this._stpC.Xyh.x, this._stpC.Xyh.y, this._stpD.Xyh.x, this._stpD.Xyh.y);
				MyPoint myPoint = new MyPoint(0.0, 0.0);
				// If LineIntersect returns false, nothing is shown: the result boxes, _stpP and
				// the Store button keep their previous state.
				if (Geometry.LineIntersect(line, line2, ref myPoint))
				{
					this._stpP.Xyh.x = myPoint.X;
					this._stpP.Xyh.y = myPoint.Y;
					// Height along AB at P is hB + (hA − hB)·BP/AB, where BP/AB is a signed ratio,
					// positive toward A. Example: hA = 10, hB = 20, |AB| = 100, |BP| = 25 toward A
					// gives xA = −2.5 and a height of 17.5. Beyond B the ratio is negative.
					double xA = (this._stpA.Xyh.h - this._stpB.Xyh.h) * ((myPoint.X - this._stpB.Xyh.x) * (this._stpA.Xyh.x - this._stpB.Xyh.x) + (myPoint.Y - this._stpB.Xyh.y) * (this._stpA.Xyh.y - this._stpB.Xyh.y)) / ((this._stpA.Xyh.x - this._stpB.Xyh.x) * (this._stpA.Xyh.x - this._stpB.Xyh.x) + (this._stpA.Xyh.y - this._stpB.Xyh.y) * (this._stpA.Xyh.y - this._stpB.Xyh.y));
					// Same signed projection for the second line, measured from D toward C, giving
					// the height offset from hD at P.
					double xB = (this._stpC.Xyh.h - this._stpD.Xyh.h) * ((myPoint.X - this._stpD.Xyh.x) * (this._stpC.Xyh.x - this._stpD.Xyh.x) + (myPoint.Y - this._stpD.Xyh.y) * (this._stpC.Xyh.y - this._stpD.Xyh.y)) / ((this._stpC.Xyh.x - this._stpD.Xyh.x) * (this._stpC.Xyh.x - this._stpD.Xyh.x) + (this._stpC.Xyh.y - this._stpD.Xyh.y) * (this._stpC.Xyh.y - this._stpD.Xyh.y));
					// Averages the two interpolated heights. Example: 17.5 along AB and 18.5 along
					// CD give 18.0.
					this._stpP.Xyh.h = (this._stpB.Xyh.h + xA + this._stpD.Xyh.h + xB) / 2.0;
					// Converts the plane result back to geodetic BLH so the stored point carries
					// both coordinate sets.
					Document.xyh2BLH(this._stpP.Xyh, ref this._stpP.Blh84);
					// Enabled only after a successful intersection; storing disables it again.
					this.buttonStore.Enabled = true;
					this.textBoxPointX.Text = this._stpP.Xyh.x.ToString("0.000");
					this.textBoxPointY.Text = this._stpP.Xyh.y.ToString("0.000");
					this.textBoxPointH.Text = this._stpP.Xyh.h.ToString("0.000");
				}
			}
			else
			{
				MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
			}
		}

		/// <summary>
		/// Saves the computed point after the user edits it in the store-point editor.
		/// </summary>
		private void buttonStore_Click(object sender, EventArgs e)
		{
			// The Store key accelerator calls this handler directly, so the enabled state is
			// checked here and not left to the button.
			if (!this.buttonStore.Enabled)
			{
				return;
			}
			// Solution is set to 8 on every store before the editor opens.
			this._stpP.Solution = 8;
			if (frmStorePointEditor.Instance.ShowDialog(this._stpP, this) == DialogResult.OK)
			{
				// Both store-time entries get the current GPS time, formatted as year-month-day
				// hour:minute:second.
				this._stpP.StoreTime[0] = (this._stpP.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss"));
				// The list receives the result of Clone(), while _stpP itself is the argument
				// passed to AppendFile on the next line.
				Document.ProjectData.ListStore.Add(this._stpP.Clone() as QUADATIA.Data.StorePoint);
				Document.ProjectData.ListStore.AppendFile(this._stpP);
				// Prevents the same result from being stored twice; another successful Compute is
				// needed to enable it again.
				this.buttonStore.Enabled = false;
			}
		}

		/// <summary>
		/// Sets each pair of axis labels to the texts NEZcoordinate returns for the IsShowXYH
		/// setting: XtoN for the first-axis labels, YtoE for the second and HtoZ for the height.
		/// </summary>
		private void InitiaNEZ()
		{
			this.label4.Text = (this.label16.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH));
			this.label6.Text = (this.label15.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH));
			this.label5.Text = (this.label14.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH));
		}

		/// <summary>
		/// Binds keyboard keys to the same handlers the buttons use. GPS, library and graph keys
		/// also carry a description text.
		/// </summary>
		protected override void RegistAccelerator()
		{
			base.AddKey(this.buttonA, Keys.A, new EventHandler(this.buttonA_Click));
			base.AddKey(this.buttonB, Keys.B, new EventHandler(this.buttonB_Click));
			base.AddKey(this.buttonC, Keys.C, new EventHandler(this.buttonC_Click));
			base.AddKey(this.buttonD, Keys.D, new EventHandler(this.buttonD_Click));
			base.AddKey(this.buttonGPS, Keys.G, new EventHandler(this.buttonGPS_Click), Resources.TxtDescription_GPS);
			base.AddKey(this.buttonList, Keys.L, new EventHandler(this.buttonList_Click), Resources.TxtDescription_Lib);
			base.AddKey(this.buttonStore, Keys.S, new EventHandler(this.buttonStore_Click));
			base.AddKey(this.buttonGraph, Keys.T, new EventHandler(this.buttonGraph_Click), Resources.TxtDescription_Graph);
			// Compute uses Shift+Enter and Escape closes the form.
			base.AddKey(this.buttonCompute, Keys.Shift | Keys.Enter, new EventHandler(this.buttonCompute_Click));
			base.AddKey(this.QUADATIAButton1, Keys.Escape, new EventHandler(this.QUADATIAButton1_Click));
		}

		/// <summary>
		/// Closes the form without storing; the four input points and the last result exist only in
		/// this form instance.
		/// </summary>
		private void QUADATIAButton1_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
