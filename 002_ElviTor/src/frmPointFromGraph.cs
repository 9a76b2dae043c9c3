/*
 * A single shared modal dialog shows survey points on a map control and lets the user pick one by
 * tapping it. Points come either from the project's store, cross-section, stake and control lists,
 * or from per-form collections that a file load fills; _isFromFile and _fileOpenType decide which
 * set DrawPoint paints and FindPoint searches. A tap is converted from screen to survey
 * coordinates, and FindPoint gathers the points of the enabled lists within a 20-pixel radius into
 * _listSelectPoint. mapCE_Click then accepts a single hit, zooms in when the hits lie at different
 * coordinates, or asks through a list dialog when they all coincide. The chosen point is read
 * through SelectPt, OK and Close return to project data, and the map scale is read from the survey
 * settings in Initialize and written back in Release.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using ElviTor.Properties;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	/// <summary>
	/// The constructor is private, so callers reach the one shared instance through Instance and
	/// show it with ShowDialog(boss).
	/// </summary>
	public class frmPointFromGraph : FormEx
	{
		/// <summary>
		/// Brabero of the current tap only. It is empty between taps.
		/// </summary>
		private List<HDPoint> _listSelectPoint = new List<HDPoint>();

		/// <summary>
		/// Holds points loaded from a file chosen with filter index 0 (_fileOpenType 1). It is
		/// cleared on each file load, on OK and on Close.
		/// </summary>
		private StorePointCollection _listFileStorePoint = new StorePointCollection();

		/// <summary>
		/// Holds points loaded with filter index 1 (_fileOpenType 2). It is cleared on each load,
		/// on OK and on Close.
		/// </summary>
		private StakePointCollection _listFileStakePoint = new StakePointCollection();

		/// <summary>
		/// Holds points loaded with filter index 2 (_fileOpenType 3). It is cleared on each load,
		/// on OK and on Close.
		/// </summary>
		private ControlPointCollection _listFileControlPoint = new ControlPointCollection();

		/// <summary>
		/// Searched and drawn alongside _listFileStorePoint when _fileOpenType is 1. It is cleared
		/// on OK and on Close.
		/// </summary>
		private CrossSectionPointCollection _listFileCS = new CrossSectionPointCollection();

		/// <summary>
		/// Created on first access and never reset here, so SelectPt and the other fields keep
		/// their values between showings.
		/// </summary>
		private static frmPointFromGraph s_Instance;

		/// <summary>
		/// The last tap position, in mapCE client pixels.
		/// </summary>
		private Point _pointClick = default(Point);

		/// <summary>
		/// The same tap in survey coordinates. FindPoint uses it as the search centre, and
		/// mapCE_Click uses it as the recentre target when it zooms.
		/// </summary>
		private Position _positionClick = default(Position);

		/// <summary>
		/// In project mode this is the project list's own object. In file mode it is a clone of the
		/// loaded point.
		/// </summary>
		private HDPoint _selectPt;

		private bool _isFromFile;

		/// <summary>
		/// Set true only when a tap yields exactly one hit. DrawPoint draws the red marker only
		/// while it is true.
		/// </summary>
		private bool _isFindPoint;

		/// <summary>
		/// The map scale factor copied from the survey settings in Initialize.
		/// </summary>
		private double scale;

		/// <summary>
		/// Holds 1 for store, 2 for stake or 3 for control, computed as the file filter index plus
		/// one. It is 0 until a file has been loaded.
		/// </summary>
		private int _fileOpenType;

		/// <summary>
		/// _minx through _maxy form the visible survey-coordinate box, which DrawPoint recomputes
		/// on every paint.
		/// </summary>
		private double _minx;

		private double _miny;

		private double _maxx;

		private double _maxy;

		/// <summary>
		/// _LPx and _LPy are scratch client coordinates that ToClientPoint fills by ref for each
		/// point drawn.
		/// </summary>
		private double _LPx;

		private double _LPy;

		private IContainer components;

		private MapCE mapCE;

		private QUADATIAButton buttonClose;

		private QUADATIAButton buttonZoomIn;

		private QUADATIAButton buttonZoomOut;

		private QUADATIAButton buttonFileOpen;

		private Label label1;

		private QUADATIAButton buttonSetting;

		private QUADATIAButton btOK;

		private TextBox textBoxResult;

		/// <summary>
		/// Creates the form lazily on first use and has no locking, so it is meant to be reached
		/// from the UI thread.
		/// </summary>
		public static frmPointFromGraph Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new frmPointFromGraph();
				}
				return s_Instance;
			}
		}

		public HDPoint SelectPt
		{
			get
			{
				return _selectPt;
			}
			set
			{
				_selectPt = value;
			}
		}

		public bool IsFromFile
		{
			get
			{
				return _isFromFile;
			}
			set
			{
				_isFromFile = value;
			}
		}

		/// <summary>
		/// Sets Boss before showing the form modally; callers use this overload to give the dialog
		/// its owner.
		/// </summary>
		public DialogResult ShowDialog(Control boss)
		{
			base.Boss = boss;
			return ShowDialog();
		}

		private frmPointFromGraph()
		{
			InitializeComponent();
			// Keeping the form when it closes lets the same instance be reopened through Instance.
			base.KeepWhenClosing = true;
			mapCE.Isinitial = true;
			mapCE.Inited = true;
		}

		/// <summary>
		/// Centres the map on the middle element of the first enabled, non-empty list, checked in
		/// the order store, stake, control, and falls back to the origin. For example, seven store
		/// points centre the map on index 3.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			scale = Document.SurveySet.CurrentScaleFactor;
			mapCE.PaintMapCE += DrawPoint;
			if (Document.ProjectData.ListStore.Count > 0 && Document.SurveySet.IsPrintStorePtLib)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count / 2].Xyh.x, Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count / 2].Xyh.y, scale);
			}
			else if (Document.ProjectData.ListStake.Count > 0 && Document.SurveySet.IsPrintStakePtLib)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListStake[Document.ProjectData.ListStake.Count / 2].Xyh.x, Document.ProjectData.ListStake[Document.ProjectData.ListStake.Count / 2].Xyh.y, scale);
			}
			else if (Document.ProjectData.ListControl.Count > 0 && Document.SurveySet.IsPrintControlPtLib)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListControl[Document.ProjectData.ListControl.Count / 2].Xyh.x, Document.ProjectData.ListControl[Document.ProjectData.ListControl.Count / 2].Xyh.y, scale);
			}
			else
			{
				mapCE.UpdateConvert(0.0, 0.0, scale);
			}
			// The saved scale index is applied after UpdateConvert has set the centre and scale
			// factor.
			mapCE.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
		}

		protected override void Release()
		{
			// Saves the current scale and index back to the settings so the next opening resumes
			// at the same zoom.
			Document.SurveySet.CurrentScaleFactor = mapCE.PosConvertor.Scale;
			Document.SurveySet.CurrentScaleIndex = mapCE.ScaleIndex;
			base.Release();
		}

		private bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
		{
			// This test is needed because NaN fails every comparison below, so a NaN coordinate
			// would otherwise be reported as in view.
			if (double.IsNaN(px) || double.IsNaN(py))
			{
				return false;
			}
			// The bounds are inclusive: a point exactly on an edge counts as visible.
			if (px > maxx || px < minx || py < miny || py > maxy)
			{
				return false;
			}
			return true;
		}

		private bool IsInArea(double px, double py, double tx, double ty, double R)
		{
			if (double.IsNaN(px) || double.IsNaN(py) || double.IsNaN(tx) || double.IsNaN(ty))
			{
				return false;
			}
			// Uses plain Euclidean distance, and a distance exactly equal to R counts as a hit.
			// For example, a tap at (0,0) with a point at (3,4) gives distance 5, which hits when
			// R is 5 or more.
			if (Math.Sqrt(Math.Pow(px - tx, 2.0) + Math.Pow(py - ty, 2.0)) > R)
			{
				return false;
			}
			return true;
		}

		private void FindPoint()
		{
			// Converts 20 screen pixels into survey units, since Scale is pixels per unit. At
			// Scale 10 the radius is 2.0 units, so the pick area stays constant on screen at every
			// zoom.
			double radius = 20.0 / mapCE.PosConvertor.Scale;
			// File mode searches only the collections of the loaded file type. Project mode below
			// searches every enabled list.
			if (IsFromFile)
			{
				switch (_fileOpenType)
				{
				case 1:
					if (Document.SurveySet.IsPrintStorePtLib)
					{
						for (int j = 0; j < _listFileStorePoint.Count; j++)
						{
							if (IsInArea(_positionClick.X, _positionClick.Y, _listFileStorePoint[j].Xyh.x, _listFileStorePoint[j].Xyh.y, radius))
							{
								// A clone is stored, so the selected point stays independent of
								// the file collections that OK and Close clear.
								SelectPt = (HDPoint)_listFileStorePoint[j].Clone();
								_listSelectPoint.Add(SelectPt);
							}
						}
						for (int k = 0; k < _listFileCS.Count; k++)
						{
							if (IsInArea(_positionClick.X, _positionClick.Y, _listFileCS[k].Xyh.x, _listFileCS[k].Xyh.y, radius))
							{
								SelectPt = (HDPoint)_listFileCS[k].Clone();
								_listSelectPoint.Add(SelectPt);
							}
						}
					}
					break;
				case 2:
					if (Document.SurveySet.IsPrintStakePtLib)
					{
						for (int l = 0; l < _listFileStakePoint.Count; l++)
						{
							if (IsInArea(_positionClick.X, _positionClick.Y, _listFileStakePoint[l].Xyh.x, _listFileStakePoint[l].Xyh.y, radius))
							{
								SelectPt = (HDPoint)_listFileStakePoint[l].Clone();
								_listSelectPoint.Add(SelectPt);
							}
						}
					}
					break;
				case 3:
					if (Document.SurveySet.IsPrintControlPtLib)
					{
						for (int i = 0; i < _listFileControlPoint.Count; i++)
						{
							if (IsInArea(_positionClick.X, _positionClick.Y, _listFileControlPoint[i].Xyh.x, _listFileControlPoint[i].Xyh.y, radius))
							{
								SelectPt = (HDPoint)_listFileControlPoint[i].Clone();
								_listSelectPoint.Add(SelectPt);
							}
						}
					}
					break;
				}
				return;
			}
			// Every hit is appended in list order, and SelectPt ends as the last hit. mapCE_Click
			// then replaces it from _listSelectPoint according to the hit count.
			if (Document.SurveySet.IsPrintStorePtLib)
			{
				for (int m = 0; m < Document.ProjectData.ListStore.Count; m++)
				{
					if (IsInArea(_positionClick.X, _positionClick.Y, Document.ProjectData.ListStore[m].Xyh.x, Document.ProjectData.ListStore[m].Xyh.y, radius))
					{
						// Project points are added by reference, so a caller changing SelectPt
						// changes the project's point itself.
						SelectPt = Document.ProjectData.ListStore[m];
						_listSelectPoint.Add(SelectPt);
					}
				}
				for (int n = 0; n < Document.ProjectData.ListCrossSection.Count; n++)
				{
					if (IsInArea(_positionClick.X, _positionClick.Y, Document.ProjectData.ListCrossSection[n].Xyh.x, Document.ProjectData.ListCrossSection[n].Xyh.y, radius))
					{
						SelectPt = Document.ProjectData.ListCrossSection[n];
						_listSelectPoint.Add(SelectPt);
					}
				}
			}
			if (Document.SurveySet.IsPrintStakePtLib)
			{
				for (int i = 0; i < Document.ProjectData.ListStake.Count; i++)
				{
					if (IsInArea(_positionClick.X, _positionClick.Y, Document.ProjectData.ListStake[i].Xyh.x, Document.ProjectData.ListStake[i].Xyh.y, radius))
					{
						SelectPt = Document.ProjectData.ListStake[i];
						_listSelectPoint.Add(SelectPt);
					}
				}
			}
			if (!Document.SurveySet.IsPrintControlPtLib)
			{
				return;
			}
			for (int j = 0; j < Document.ProjectData.ListControl.Count; j++)
			{
				if (IsInArea(_positionClick.X, _positionClick.Y, Document.ProjectData.ListControl[j].Xyh.x, Document.ProjectData.ListControl[j].Xyh.y, radius))
				{
					SelectPt = Document.ProjectData.ListControl[j];
					_listSelectPoint.Add(SelectPt);
				}
			}
		}

		/// <summary>
		/// Paint handler hooked in Initialize, with _minx through _maxy recomputed first. It draws
		/// a dot and optional labels for each named point inside the view, then a red square around
		/// the single-hit selection. All brushes, the pen and the font are created and disposed
		/// within each paint.
		/// </summary>
		private void DrawPoint(Graphics g, ScreenPointConvertor convertor)
		{
			Brush brush = new SolidBrush(Color.Black);
			Brush greenBrush = new SolidBrush(Color.Green);
			Pen pen = new Pen(Color.Red);
			Font font = new Font("Arial", 10f, FontStyle.Regular);
			// The view extends half the client size divided by the scale on each side of the
			// centre. For example, CenterX 1000, ParentHeight 300 and Scale 2 give x from 925 to
			// 1075.
			_minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
			_miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
			_maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
			_maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
			if (IsFromFile)
			{
				switch (_fileOpenType)
				{
				case 1:
					if (Document.SurveySet.IsPrintStorePtLib)
					{
						for (int i = 0; i < _listFileStorePoint.Count; i++)
						{
							// Points without a name are neither drawn nor labelled.
							if (_listFileStorePoint[i].PointName != null && IsInView(_listFileStorePoint[i].Xyh.x, _listFileStorePoint[i].Xyh.y, _minx, _miny, _maxx, _maxy))
							{
								convertor.ToClientPoint(_listFileStorePoint[i].Xyh.x, _listFileStorePoint[i].Xyh.y, ref _LPx, ref _LPy);
								// Draws a 4×4 pixel dot centred on the point.
								g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
								if (Document.SurveySet.IsPrintName)
								{
									// When a description is also shown, the name moves to (+2,−15)
									// above the point and the description goes to (+2,+2) below
									// it. Without a description, the name sits to the right at
									// (+7,−5).
									if (Document.SurveySet.IsPringDescription)
									{
										g.DrawString(_listFileStorePoint[i].PointName, font, brush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy - 15.0).ToString()));
									}
									else
									{
										g.DrawString(_listFileStorePoint[i].PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
									}
								}
								if (Document.SurveySet.IsPringDescription)
								{
									g.DrawString(_listFileStorePoint[i].Description, font, greenBrush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy + 2.0).ToString()));
								}
							}
						}
						for (int n = 0; n < _listFileCS.Count; n++)
						{
							if (_listFileCS[n].PointName != null && IsInView(_listFileCS[n].Xyh.x, _listFileCS[n].Xyh.y, _minx, _miny, _maxx, _maxy))
							{
								convertor.ToClientPoint(_listFileCS[n].Xyh.x, _listFileCS[n].Xyh.y, ref _LPx, ref _LPy);
								g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
								if (Document.SurveySet.IsPrintName)
								{
									if (Document.SurveySet.IsPringDescription)
									{
										g.DrawString(_listFileStorePoint[n].PointName, font, brush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy - 15.0).ToString()));
									}
									else
									{
										g.DrawString(_listFileStorePoint[n].PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
									}
								}
								if (Document.SurveySet.IsPringDescription)
								{
									g.DrawString(_listFileCS[n].Description, font, greenBrush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy + 2.0).ToString()));
								}
							}
						}
					}
					break;
				// Stake and control points show only their names, never descriptions, in both
				// modes.
				case 2:
					if (Document.SurveySet.IsPrintStakePtLib)
					{
						for (int k = 0; k < _listFileStakePoint.Count; k++)
						{
							if (_listFileStakePoint[k].PointName != null && IsInView(_listFileStakePoint[k].Xyh.x, _listFileStakePoint[k].Xyh.y, _minx, _miny, _maxx, _maxy))
							{
								convertor.ToClientPoint(_listFileStakePoint[k].Xyh.x, _listFileStakePoint[k].Xyh.y, ref _LPx, ref _LPy);
								g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
								if (Document.SurveySet.IsPrintName)
								{
									g.DrawString(_listFileStakePoint[k].PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
								}
							}
						}
					}
					break;
				case 3:
					if (Document.SurveySet.IsPrintControlPtLib)
					{
						for (int j = 0; j < _listFileControlPoint.Count; j++)
						{
							if (_listFileControlPoint[j].PointName != null && IsInView(_listFileControlPoint[j].Xyh.x, _listFileControlPoint[j].Xyh.y, _minx, _miny, _maxx, _maxy))
							{
								convertor.ToClientPoint(_listFileControlPoint[j].Xyh.x, _listFileControlPoint[j].Xyh.y, ref _LPx, ref _LPy);
								g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
								if (Document.SurveySet.IsPrintName)
								{
									g.DrawString(_listFileControlPoint[j].PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
								}
							}
						}
					}
					break;
				}
			}
			else
			{
				// Project mode draws every enabled list together. Cross-section points follow the
				// store flag, matching the grouping in FindPoint.
				if (Document.SurveySet.IsPrintStorePtLib)
				{
					foreach (StorePoint listStore in Document.ProjectData.ListStore)
					{
						if (listStore.PointName != null && IsInView(listStore.Xyh.x, listStore.Xyh.y, _minx, _miny, _maxx, _maxy))
						{
							convertor.ToClientPoint(listStore.Xyh.x, listStore.Xyh.y, ref _LPx, ref _LPy);
							g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
							if (Document.SurveySet.IsPrintName)
							{
								if (Document.SurveySet.IsPringDescription)
								{
									g.DrawString(listStore.PointName, font, brush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy - 15.0).ToString()));
								}
								else
								{
									g.DrawString(listStore.PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
								}
							}
							if (Document.SurveySet.IsPringDescription)
							{
								g.DrawString(listStore.Description, font, greenBrush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy + 2.0).ToString()));
							}
						}
					}
					foreach (CrossSectionPoint listCrossSection in Document.ProjectData.ListCrossSection)
					{
						if (listCrossSection.PointName != null && IsInView(listCrossSection.Xyh.x, listCrossSection.Xyh.y, _minx, _miny, _maxx, _maxy))
						{
							convertor.ToClientPoint(listCrossSection.Xyh.x, listCrossSection.Xyh.y, ref _LPx, ref _LPy);
							g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
							if (Document.SurveySet.IsPrintName)
							{
								if (Document.SurveySet.IsPringDescription)
								{
									g.DrawString(listCrossSection.PointName, font, brush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy - 15.0).ToString()));
								}
								else
								{
									g.DrawString(listCrossSection.PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
								}
							}
							if (Document.SurveySet.IsPringDescription)
							{
								g.DrawString(listCrossSection.Description, font, greenBrush, float.Parse((_LPx + 2.0).ToString()), float.Parse((_LPy + 2.0).ToString()));
							}
						}
					}
				}
				if (Document.SurveySet.IsPrintStakePtLib)
				{
					foreach (StakePoint listStake in Document.ProjectData.ListStake)
					{
						if (listStake.PointName != null && IsInView(listStake.Xyh.x, listStake.Xyh.y, _minx, _miny, _maxx, _maxy))
						{
							convertor.ToClientPoint(listStake.Xyh.x, listStake.Xyh.y, ref _LPx, ref _LPy);
							g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
							if (Document.SurveySet.IsPrintName)
							{
								g.DrawString(listStake.PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
							}
						}
					}
				}
				if (Document.SurveySet.IsPrintControlPtLib)
				{
					foreach (ControlPoint listControl in Document.ProjectData.ListControl)
					{
						if (listControl.PointName != null && IsInView(listControl.Xyh.x, listControl.Xyh.y, _minx, _miny, _maxx, _maxy))
						{
							convertor.ToClientPoint(listControl.Xyh.x, listControl.Xyh.y, ref _LPx, ref _LPy);
							g.FillEllipse(brush, (int)_LPx - 2, (int)_LPy - 2, 4, 4);
							if (Document.SurveySet.IsPrintName)
							{
								g.DrawString(listControl.PointName, font, brush, float.Parse((_LPx + 7.0).ToString()), float.Parse((_LPy - 5.0).ToString()));
							}
						}
					}
				}
			}
			// The selection marker is an 8×8 red square around the point, drawn only when the
			// selection is inside the view.
			if (_isFindPoint && _selectPt != null && IsInView(_selectPt.Xyh.x, _selectPt.Xyh.y, _minx, _miny, _maxx, _maxy))
			{
				convertor.ToClientPoint(_selectPt.Xyh.x, _selectPt.Xyh.y, ref _LPx, ref _LPy);
				g.DrawRectangle(pen, (int)_LPx - 4, (int)_LPy - 4, 8, 8);
			}
			brush.Dispose();
			greenBrush.Dispose();
			pen.Dispose();
			font.Dispose();
		}

		private void buttonZoomIn_Click(object sender, EventArgs e)
		{
			mapCE.ZoomIn();
		}

		private void buttonZoomOut_Click(object sender, EventArgs e)
		{
			mapCE.ZoomOut();
		}

		/// <summary>
		/// Each tap starts by disabling OK and clearing the result, so an earlier selection cannot
		/// be confirmed after a new tap.
		/// </summary>
		private void mapCE_Click(object sender, EventArgs e)
		{
			btOK.Enabled = false;
			textBoxResult.Text = string.Empty;
			_isFindPoint = false;
			// MousePosition is in screen coordinates, so it is mapped into the map control's
			// client space before conversion.
			_pointClick = mapCE.PointToClient(Control.MousePosition);
			_positionClick.X = 0.0;
			_positionClick.Y = 0.0;
			// Survey coordinates are written into _positionClick by ref, and FindPoint reads them
			// from there.
			mapCE.PosConvertor.ToSurveyPoint(_pointClick.X, _pointClick.Y, ref _positionClick.X, ref _positionClick.Y);
			FindPoint();
			int count = _listSelectPoint.Count;
			// With exactly one hit, that point is accepted at once and the list is emptied for the
			// next tap.
			if (count == 1)
			{
				SelectPt = _listSelectPoint[0];
				_listSelectPoint.Clear();
				btOK.Enabled = true;
				textBoxResult.Text = SelectPt.PointName;
				_isFindPoint = true;
			}
			else
			{
				// With zero hits the handler returns, leaving OK disabled and SelectPt at its
				// previous value.
				if (count <= 1)
				{
					return;
				}
				// Several brabero at different coordinates can be told apart by zooming, so the view
				// zooms in two steps and recentres on the tap for the user to tap again. Only brabero
				// that all share one coordinate fall through to the list dialog, because no zoom
				// level would separate them.
				for (int i = 1; i < count; i++)
				{
					if (_listSelectPoint[0].Xyh.x != _listSelectPoint[i].Xyh.x || _listSelectPoint[0].Xyh.y != _listSelectPoint[i].Xyh.y)
					{
						_listSelectPoint.Clear();
						mapCE.ZoomIn();
						mapCE.ZoomIn();
						// Recentres on the tap at the new, larger scale so the crowded spot stays
						// under the user's finger.
						mapCE.UpdateConvert(_positionClick.X, _positionClick.Y, mapCE.PosConvertor.Scale);
						return;
					}
				}
				// The list dialog receives hits in FindPoint's order, and its SelectIndex indexes
				// _listSelectPoint in that same order.
				frmPointList frmPointList = new frmPointList(_listSelectPoint);
				frmPointList.Boss = this;
				if (frmPointList.ShowDialog() == DialogResult.OK)
				{
					int selectIndex = frmPointList.SelectIndex;
					SelectPt = _listSelectPoint[selectIndex];
					btOK.Enabled = true;
					textBoxResult.Text = SelectPt.PointName;
				}
				// The list is cleared whether the user chose a point or cancelled.
				_listSelectPoint.Clear();
			}
		}

		/// <summary>
		/// Loads a point file of the type chosen by the filter, then switches the form to file
		/// mode.
		/// </summary>
		private void buttonFileOpen_Click(object sender, EventArgs e)
		{
			FileDialogResult fileDialogResult = new FileDialogResult();
			if (Document.SelectFile(this, true, Resources.Txt_FileFilter_Road_All, Resources.Txt_SelectPointFile, ref fileDialogResult) != DialogResult.OK)
			{
				// A cancelled file dialog leaves the current mode and collections untouched.
				return;
			}
			_listFileStorePoint.Clear();
			_listFileStakePoint.Clear();
			_listFileControlPoint.Clear();
			// File mode is set before loading. If loading fails, the message is shown, but
			// IsFromFile stays true and _fileOpenType keeps the new type.
			IsFromFile = true;
			string selectedFileFullPath = fileDialogResult.SelectedFileFullPath;
			int selectedFilterIndex = fileDialogResult.SelectedFilterIndex;
			_fileOpenType = selectedFilterIndex + 1;
			bool loaded = false;
			switch (selectedFilterIndex)
			{
			case 0:
				_listFileStorePoint.FileFullPath = selectedFileFullPath;
				loaded = _listFileStorePoint.LoadFile();
				break;
			case 1:
				_listFileStakePoint.FileFullPath = selectedFileFullPath;
				loaded = _listFileStakePoint.LoadFile();
				break;
			case 2:
				_listFileControlPoint.FileFullPath = selectedFileFullPath;
				loaded = _listFileControlPoint.LoadFile();
				break;
			case 3:
			default:
				// Any filter index other than 0, 1 or 2 throws with the unknown-file-type message.
				throw new Exception(Resources.Msg_UnKnownFileType);
			}
			if (loaded)
			{
				mapCE.BeginDraw();
			}
			else
			{
				MessageBox.Show(Resources.Msg_ReadFileFailed);
			}
		}

		private void buttonSetting_Click(object sender, EventArgs e)
		{
			// Redraws the map only when the settings dialog returns OK, since those settings
			// control which lists and labels appear.
			if (frmConfig.Instance.ShowDialog(this) == DialogResult.OK)
			{
				mapCE.BeginDraw();
			}
		}

		/// <summary>
		/// Returns to project mode and empties the file collections before closing. The button's
		/// DialogResult is Cancel.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			IsFromFile = false;
			_listFileControlPoint.Clear();
			_listFileStakePoint.Clear();
			_listFileStorePoint.Clear();
			_listFileCS.Clear();
			Close();
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// Performs the same reset as Close, but keeps SelectPt for the caller. Setting
			// DialogResult to OK ends the modal loop.
			IsFromFile = false;
			_listFileControlPoint.Clear();
			_listFileStakePoint.Clear();
			_listFileStorePoint.Clear();
			_listFileCS.Clear();
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Maps keys to the buttons: C opens settings, L loads a file, Enter confirms, Escape
		/// closes, Ctrl+Up and Ctrl+Down zoom, and the plain arrow keys pan the map.
		/// </summary>
		protected override void RegistAccelerator()
		{
			AddKey(buttonSetting, Keys.C, buttonSetting_Click, Resources.TxtMenuConfig);
			AddKey(buttonFileOpen, Keys.L, buttonFileOpen_Click);
			AddKey(btOK, Keys.Return, btOK_Click);
			AddKey(buttonClose, Keys.Escape, buttonClose_Click);
			AddKey(buttonZoomIn, Keys.Up | Keys.Control, buttonZoomIn_Click, Resources.TxtDescription_ZoomIn);
			AddKey(buttonZoomOut, Keys.Down | Keys.Control, buttonZoomOut_Click, Resources.TxtDescription_ZoomOut);
			AddKey(mapCE, Keys.Left, mapCE.ViewLeft, Resources.TxtDescription_Left);
			AddKey(mapCE, Keys.Right, mapCE.ViewRight, Resources.TxtDescription_Right);
			AddKey(mapCE, Keys.Up, mapCE.ViewUp, Resources.TxtDescription_Up);
			AddKey(mapCE, Keys.Down, mapCE.ViewDown, Resources.TxtDescription_Down);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their click handlers. The ScaleIndex of 28 set here is
		/// overwritten by the saved index in Initialize.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointFromGraph));
			this.mapCE = new QUADATIA.UI.Controls.MapCE();
			this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonZoomIn = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonZoomOut = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonFileOpen = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSetting = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.textBoxResult = new System.Windows.Forms.TextBox();
			base.SuspendLayout();
			resources.ApplyResources(this.mapCE, "mapCE");
			this.mapCE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapCE.Name = "mapCE";
			this.mapCE.ScaleIndex = 28;
			this.mapCE.Click += new System.EventHandler(mapCE_Click);

			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.AsSwitch = false;
			this.buttonClose.ButtonBackground = (((System.Drawing.Image)(resources.GetObject("buttonClose.ButtonBackground"))));
			this.buttonClose.ButtonBorder = true;
			this.buttonClose.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonClose.ButtonBorderWidth = 1;
			this.buttonClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonClose.ButtonTransparanceBackground = true;
			this.buttonClose.Checked = false;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.FlatApperance = false;
			this.buttonClose.ForeColor = System.Drawing.Color.White;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Tag = "FF0000";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			resources.ApplyResources(this.buttonZoomIn, "buttonZoomIn");
			this.buttonZoomIn.AsSwitch = false;
			this.buttonZoomIn.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.ButtonBackground")));
			this.buttonZoomIn.ButtonBorder = true;
			this.buttonZoomIn.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonZoomIn.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonZoomIn.ButtonBorderWidth = 1;
			this.buttonZoomIn.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonZoomIn.ButtonTransparanceBackground = false;
			this.buttonZoomIn.Checked = false;
			this.buttonZoomIn.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonZoomIn.FlatApperance = false;
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
			resources.ApplyResources(this.buttonZoomOut, "buttonZoomOut");
			this.buttonZoomOut.AsSwitch = false;
			this.buttonZoomOut.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.ButtonBackground")));
			this.buttonZoomOut.ButtonBorder = true;
			this.buttonZoomOut.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonZoomOut.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonZoomOut.ButtonBorderWidth = 1;
			this.buttonZoomOut.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonZoomOut.ButtonTransparanceBackground = false;
			this.buttonZoomOut.Checked = false;
			this.buttonZoomOut.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonZoomOut.FlatApperance = false;
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
			resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
			this.buttonFileOpen.AsSwitch = false;
			this.buttonFileOpen.ButtonBackground = null;
			this.buttonFileOpen.ButtonBorder = true;
			this.buttonFileOpen.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonFileOpen.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonFileOpen.ButtonBorderWidth = 1;
			this.buttonFileOpen.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonFileOpen.ButtonTransparanceBackground = true;
			this.buttonFileOpen.Checked = false;
			this.buttonFileOpen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonFileOpen.FlatApperance = false;
			this.buttonFileOpen.Name = "buttonFileOpen";
			this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.buttonSetting, "buttonSetting");
			this.buttonSetting.AsSwitch = false;
			this.buttonSetting.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonSetting.ButtonBackground")));
			this.buttonSetting.ButtonBorder = true;
			this.buttonSetting.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonSetting.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonSetting.ButtonBorderWidth = 1;
			this.buttonSetting.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonSetting.ButtonTransparanceBackground = false;
			this.buttonSetting.Checked = false;
			this.buttonSetting.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonSetting.FlatApperance = false;
			this.buttonSetting.Name = "buttonSetting";
			this.buttonSetting.Click += new System.EventHandler(this.buttonSetting_Click);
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
			this.btOK.Tag = "0000FF";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			resources.ApplyResources(this.textBoxResult, "textBoxResult");
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.ReadOnly = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.textBoxResult);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonFileOpen);
			this.Controls.Add(this.buttonSetting);
			this.Controls.Add(this.buttonZoomOut);
			this.Controls.Add(this.buttonZoomIn);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.mapCE);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "frmAxisLDPointFromGraph";
			base.ResumeLayout(false);
		}
	}
}
