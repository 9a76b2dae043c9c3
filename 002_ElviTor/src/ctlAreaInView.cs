/*
 * A map control that lets the user tap points to build a polygon, and shows the polygon's area,
 * perimeter and a scaled acreage in a label. Points come from one of two sources. They are either
 * the project's store, stake and control lists, or one file-backed collection loaded through the
 * open button. _isFromFile and _fileOpenType decide which set both DrawPoint and mapCE_Click use.
 * Each tap hit-tests near the tapped position, toggles the hit point in _listForCount, recomputes
 * the totals and calls mapCE.BeginDraw, while DrawPoint paints through the PaintMapCE subscription
 * made in Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QUADATIA.UI.Controls;
using QUADATIA.Data;

using ElviTor.Properties;

namespace ElviTor
{
	/// <summary>
	/// 界面显示计算面积
	/// </summary>
	public class ctlAreaInView : UserControlEx
	{
		#region Central Control
		private System.ComponentModel.IContainer components;
		private MapCE mapCE;
		private System.Windows.Forms.Label label1;
		private QUADATIAButton buttonFileOpen;
		private QUADATIAButton buttonZoomOut;
		private QUADATIAButton buttonZoomIn;
		private QUADATIAButton buttonClear;

		/// <summary>
		/// Last point resolved from a tap. In file mode it is a clone of the collection entry; in
		/// project mode it is the project's own instance.
		/// </summary>
		private HDPoint _selectPt;
        /// <summary>
        /// Set to true only after a file dialog returns OK. From then on, drawing and hit-testing
        /// read only the file collection chosen by _fileOpenType and ignore the project lists.
        /// </summary>
        private bool _isFromFile;
        /// <summary>
        /// Dialog filter index plus one: 1 selects the store collection, 2 the stake collection and
        /// 3 the control collection, matching the switch cases in DrawPoint and mapCE_Click.
        /// </summary>
        private int _fileOpenType;
        /// <summary>
        /// Hits collected during one tap. Both branches that resolve a tap clear it, so hits from
        /// one tap never reach the next.
        /// </summary>
        private List<HDPoint> _listSelectPoint = new List<HDPoint>();
        /// <summary>
        /// Polygon vertices in tap order. The order defines the edges used for drawing and for the
        /// area and perimeter sums, and the last entry is the one drawn in red.
        /// </summary>
        private List<HDPoint> _listForCount = new List<HDPoint>();
        /// <summary>
        /// The three file collections are all cleared before each load, so only the newly loaded
        /// file's points remain in any of them.
        /// </summary>
        private StorePointCollection _listFileStorePoint=new StorePointCollection ();
        private StakePointCollection _listFileStakePoint=new StakePointCollection ();
        private ControlPointCollection _listFileControlPoint=new ControlPointCollection ();
		#endregion

        /// <summary>
        /// 放置点到显示区域中心
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void SetCenter(double x, double y)
        {
            // Reuses the current value of the scale field rather than the map's live scale.
            mapCE.UpdateConvert(x, y, scale);
        }

        /// <summary>
        /// 判断点是否在显示范围内
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="minx"></param>
        /// <param name="miny"></param>
        /// <param name="maxx"></param>
        /// <param name="maxy"></param>
        /// <returns></returns>
        private bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            // Bounds are inclusive, so a point lying exactly on the view edge is still drawn.
            if (px > maxx || px < minx || py < miny || py > maxy)
                return false;
            return true;
        }


        /// <summary>
        /// 判断点是否在半径范围内
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="tx"></param>
        /// <param name="ty"></param>
        /// <param name="R"></param>
        /// <returns></returns>
        private bool IsInArea(double px, double py, double tx, double ty, double R)
        {
            // Euclidean distance test, inclusive at R. Example: point (3,4), target (0,0), R = 5
            // gives distance 5, which is not greater than R, so it counts as inside.
            if (Math.Sqrt(Math.Pow((px - tx), 2) + Math.Pow((py - ty), 2)) > R)
                return false;
            else
                return true;
        }

		public ctlAreaInView()
		{
			// Creates the child controls and wires the click handlers for the map and the four
			// buttons.
			InitializeComponent();
		}

		#region Components Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAreaInView));
            this.mapCE = new QUADATIA.UI.Controls.MapCE();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonFileOpen = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonZoomOut = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonZoomIn = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonClear = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // mapCE
            // 
            resources.ApplyResources(this.mapCE, "mapCE");
            this.mapCE.Name = "mapCE";
            this.mapCE.ScaleIndex = 28;
            this.mapCE.Click += new System.EventHandler(this.mapCE_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonFileOpen
            // 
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
            // 
            // buttonZoomOut
            // 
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
            // 
            // buttonZoomIn
            // 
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
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.AsSwitch = false;
            this.buttonClear.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonClear.ButtonBackground")));
            this.buttonClear.ButtonBorder = true;
            this.buttonClear.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonClear.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonClear.ButtonBorderWidth = 1;
            this.buttonClear.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonClear.ButtonTransparanceBackground = false;
            this.buttonClear.Checked = false;
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClear.FlatApperance = false;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // ctlAreaInView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonFileOpen);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.buttonZoomIn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mapCE);
            this.Name = "ctlAreaInView";
            this.ResumeLayout(false);
        }
		#endregion

		#region 重载方法

		/// <summary>
		/// 重载添加自定义快捷键
		/// </summary>
		protected override void RegistAccelerator()
		{
			// C clears, F opens a file, Ctrl+Up and Ctrl+Down zoom, and the plain arrow keys pan
			// the map. The Ctrl combinations are distinct keys from the plain Up and Down used for
			// panning.
			base.AddKey(buttonClear, Keys.C, buttonClear_Click, Resources.TxtDescription_Clear);
			base.AddKey(buttonFileOpen, Keys.F, buttonFileOpen_Click);
			base.AddKey(buttonZoomIn, Keys.Up | Keys.Control, buttonZoomIn_Click, Resources.TxtDescription_ZoomIn);
			base.AddKey(buttonZoomOut, Keys.Down | Keys.Control, buttonZoomOut_Click, Resources.TxtDescription_ZoomOut);
			base.AddKey(mapCE, Keys.Left, new EventHandler(mapCE.ViewLeft), Resources.TxtDescription_Left);
			base.AddKey(mapCE, Keys.Right, new EventHandler(mapCE.ViewRight), Resources.TxtDescription_Right);
			base.AddKey(mapCE, Keys.Up, new EventHandler(mapCE.ViewUp), Resources.TxtDescription_Up);
			base.AddKey(mapCE, Keys.Down, new EventHandler(mapCE.ViewDown), Resources.TxtDescription_Down);
		}

		protected override void Initialize()
		{
            // The totals are passed in the order area, perimeter, acreage. The same formatting
            // call is repeated in mapCE_Click and buttonClear_Click.
            label1.Text = String.Format(Resources.Txt_Area + "  " + Resources.Txt_Length, _dArea, _dPerimeter, _dAcreage);
			// Fixed starting scale used for the first centring below.
			scale = 1.0;
			// From here on DrawPoint runs whenever the map paints. The handlers that change state
			// call BeginDraw after doing so.
			this.mapCE.PaintMapCE += this.DrawPoint;
			// Centres on the middle element of the first non-empty list, checked in the order
			// store, stake, control. For example, 5 stores centre on index 2. With all three lists
			// empty, the view centres on the origin.
			if (Document.ProjectData.ListStore.Count > 0)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count / 2].Xyh.x, Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count / 2].Xyh.y, scale);
			}
			else if (Document.ProjectData.ListStake.Count > 0)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListStake[Document.ProjectData.ListStake.Count / 2].Xyh.x, Document.ProjectData.ListStake[Document.ProjectData.ListStake.Count / 2].Xyh.y, scale);
			}
			else if (Document.ProjectData.ListControl.Count > 0)
			{
				mapCE.UpdateConvert(Document.ProjectData.ListControl[Document.ProjectData.ListControl.Count / 2].Xyh.x, Document.ProjectData.ListControl[Document.ProjectData.ListControl.Count / 2].Xyh.y, scale);
			}
			else
				mapCE.UpdateConvert(0, 0, scale);
        }
		#endregion

		#region 界面绘制方法
        /// <summary>
        /// Written only in Initialize; read there and by SetCenter.
        /// </summary>
        double scale;
        /// <summary>
        /// 绘制函数
        /// </summary>
        /// <param name="g">Graphics对象</param>
        /// <param name="convertor">坐标转换器</param>
        private void DrawPoint(Graphics g, ScreenPointConvertor convertor)
        {
            // Visible survey-coordinate window. The x half-extent is half of ParentHeight over
            // Scale and the y half-extent half of ParentWidth over Scale. Example: CenterX 100,
            // ParentHeight 200, Scale 2 gives minx 50 and maxx 150.
            double minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            double miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            double maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            double maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
            double px = 0;
            double py = 0;
            // The brush and font are created on every paint and disposed at the end of this
            // method.
            Brush b = new SolidBrush(Color.Black);
            Font font = new Font("宋体", 8.0f, FontStyle.Regular);
			// In file mode only the collection selected by _fileOpenType is drawn; any other value
			// draws no points.
			if (_isFromFile)
			{
				switch (_fileOpenType)
				{
					#region 加载文件为静态站点功能
					case 1:
						for (int i = 0; i < _listFileStorePoint.Count; i++)
						{
                            // Points with a null name are skipped when drawing, although
                            // mapCE_Click does not check names and can still select them.
                            if(_listFileStorePoint[i].PointName!=null)
                            if (IsInView(_listFileStorePoint[i].Xyh.x, _listFileStorePoint[i].Xyh.y, minx, miny, maxx, maxy))
							{
								convertor.ToClientPoint(_listFileStorePoint[i].Xyh.x, _listFileStorePoint[i].Xyh.y, ref px, ref py);
								// A 4×4 dot centred on the point, with its name drawn 7 units to
								// the right and 5 units up.
								g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
								g.DrawString(_listFileStorePoint[i].PointName, font, b, (float)(px + 7), (float)(py - 5));
							}
						}
                        break;
					#endregion

					#region 加载文件为动态站点功能
					case 2:
						for (int i = 0; i < _listFileStakePoint.Count; i++)
						{
                            if (_listFileStakePoint[i].PointName != null)
                            if (IsInView(_listFileStakePoint[i].Xyh.x, _listFileStakePoint[i].Xyh.y, minx, miny, maxx, maxy))
							{
								convertor.ToClientPoint(_listFileStakePoint[i].Xyh.x, _listFileStakePoint[i].Xyh.y, ref px, ref py);

								g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
								g.DrawString(_listFileStakePoint[i].PointName, font, b, float.Parse((px + 7).ToString()), float.Parse((py - 5).ToString()));
							}
						}
                        break;
					#endregion

					#region 加载文件为控制点功能
					case 3:
						for (int i = 0; i < _listFileControlPoint.Count; i++)
						{
                            if (_listFileControlPoint[i].PointName != null)
                            if (IsInView(_listFileControlPoint[i].Xyh.x, _listFileControlPoint[i].Xyh.y, minx, miny, maxx, maxy))
							{
								convertor.ToClientPoint(_listFileControlPoint[i].Xyh.x, _listFileControlPoint[i].Xyh.y, ref px, ref py);

								g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
								g.DrawString(_listFileControlPoint[i].PointName, font, b, float.Parse((px + 7).ToString()), float.Parse((py - 5).ToString()));
							}
						}
                        break;
					#endregion
				}
			}
			else
			{
				// In project mode all three project lists are drawn with the same dot-and-name
				// style.
				for (int i = 0; i < Document.ProjectData.ListStore.Count; i++)
				{
                    if (Document.ProjectData.ListStore[i].PointName != null)
                        if (IsInView(Document.ProjectData.ListStore[i].Xyh.x, Document.ProjectData.ListStore[i].Xyh.y, minx, miny, maxx, maxy))
                        {
                            convertor.ToClientPoint(Document.ProjectData.ListStore[i].Xyh.x, Document.ProjectData.ListStore[i].Xyh.y, ref px, ref py);

                            g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
                            g.DrawString(Document.ProjectData.ListStore[i].PointName, font, b, float.Parse((px + 7).ToString()), float.Parse((py - 5).ToString()));
                        }
				}

				for (int i = 0; i < Document.ProjectData.ListStake.Count; i++)
				{
                    if (Document.ProjectData.ListStake[i].PointName != null)
                        if (IsInView(Document.ProjectData.ListStake[i].Xyh.x, Document.ProjectData.ListStake[i].Xyh.y, minx, miny, maxx, maxy))
                        {
                            convertor.ToClientPoint(Document.ProjectData.ListStake[i].Xyh.x, Document.ProjectData.ListStake[i].Xyh.y, ref px, ref py);

                            g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
                            g.DrawString(Document.ProjectData.ListStake[i].PointName, font, b, float.Parse((px + 7).ToString()), float.Parse((py - 5).ToString()));
                        }
				}

				for (int i = 0; i < Document.ProjectData.ListControl.Count; i++)
				{
                    if (Document.ProjectData.ListControl[i].PointName != null)
                        if (IsInView(Document.ProjectData.ListControl[i].Xyh.x, Document.ProjectData.ListControl[i].Xyh.y, minx, miny, maxx, maxy))
                        {
                            convertor.ToClientPoint(Document.ProjectData.ListControl[i].Xyh.x, Document.ProjectData.ListControl[i].Xyh.y, ref px, ref py);

                            g.FillEllipse(b, (int)px - 2, (int)py - 2, 4, 4);
                            g.DrawString(Document.ProjectData.ListControl[i].PointName, font, b, float.Parse((px + 7).ToString()), float.Parse((py - 5).ToString()));
                        }
				}
			}
		  
            Pen red = new Pen(Color.Red);
            Pen blue = new Pen(Color.Blue);
            Point po = new Point();
            int pointX = 0;
            int pointY = 0;
            // A single vertex is marked with an 8×8 red square.
            if (_listForCount.Count == 1)
            {
                convertor.ToClientPoint(_listForCount[0].Xyh.x, _listForCount[0].Xyh.y, ref pointX, ref pointY);
                g.DrawRectangle(red, pointX - 4, pointY - 4, 8, 8);
            }
            else if (_listForCount.Count > 1)
            {
                // Every vertex except the last gets a blue square. The last vertex's red square is
                // redrawn on each pass, so it ends up red whatever the count.
                for (int i = 0; i < _listForCount.Count - 1; i++)
                {
                    convertor.ToClientPoint(_listForCount[i].Xyh.x, _listForCount[i].Xyh.y, ref pointX, ref pointY);
                    g.DrawRectangle(blue, pointX - 4, pointY - 4, 8, 8);

                    convertor.ToClientPoint(_listForCount[_listForCount.Count - 1].Xyh.x, _listForCount[_listForCount.Count - 1].Xyh.y, ref pointX, ref pointY);
                    g.DrawRectangle(red, pointX - 4, pointY - 4, 8, 8);
                }
            }
            // Two vertices are joined by a line; three or more are drawn as a closed polygon, with
            // the last vertex linked back to the first.
            if (_listForCount.Count >= 2)
            {    //画线
                Pen p = new Pen(Color.Black);
                List<Point> l = new List<Point>();
                for (int i = 0; i < _listForCount.Count; i++)
                {
                    convertor.ToClientPoint(_listForCount[i].Xyh.x, _listForCount[i].Xyh.y, ref pointX, ref pointY);
                    po.X = pointX;
                    po.Y = pointY;
                    l.Add(po);
                }
                Point[] points = l.ToArray();
                if (_listForCount.Count < 3)
                {
                    g.DrawLine(p, l[0].X, l[0].Y, l[1].X, l[1].Y);
                }
                else
                {
                    g.DrawPolygon(p, points);
                }
                p.Dispose();
            }
            b.Dispose();
            font.Dispose();
        }
        #endregion

        /// <summary>
        /// 读取点数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            // Wait cursor while the dialog is shown and the file loads.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            FileDialogResult fr = new FileDialogResult();
            System.Windows.Forms.DialogResult res = Document.SelectFile(this, true, Resources.Txt_FileFilter_ALLThis, Resources.Txt_SelectPointFile, ref fr);

            if (res == DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The collections are cleared and file mode is switched on before loading. If the
                // load then fails, the map stays in file mode showing whatever the collection
                // holds.
                this._listFileStorePoint.Clear();
                this._listFileStakePoint.Clear();
                this._listFileControlPoint.Clear();
                this._isFromFile = true;
                string fileName = fr.SelectedFileFullPath;
                int index = fr.SelectedFilterIndex;
                // The dialog's filter index is zero-based, so 0, 1 and 2 map to types 1, 2 and 3.
                _fileOpenType = index + 1;

                bool isSuccess = false;
                switch (index)
                {
                    case 0: //静态站
                        this._listFileStorePoint.FileFullPath = fileName;
                        isSuccess = this._listFileStorePoint.LoadFile();
                        break;
                    case 1: //动态站
                        this._listFileStakePoint.FileFullPath = fileName;
                        isSuccess = this._listFileStakePoint.LoadFile();
                        break;
                    case 2: //控制点
						this._listFileControlPoint.FileFullPath = fileName;
						isSuccess = this._listFileControlPoint.LoadFile();
                        break;
                    default:
                        // Any other filter index throws here, after the collections have already
                        // been cleared and _fileOpenType changed.
                        throw new Exception(Resources.Msg_UnKnownFileType);
                }
                if (isSuccess)
                {
                    // Repaints so the loaded points appear.
                    mapCE.BeginDraw();
                }
                else
                {
                    MessageBox.Show(Resources.Msg_ReadFileFailed);
                }
            }

            // Restores the normal cursor once the dialog is closed or the load has finished.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #region 界面控制方法
        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            // Delegates to the map. The current polygon and totals are not changed.
            this.mapCE.ZoomOut();
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Delegates to the map, the same as zooming out.
            this.mapCE.ZoomIn();
        }

		/// <summary>
		/// 显示区域点击选择函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mapCE_Click(object sender, EventArgs e)
		{
			// The mouse position is taken relative to this user control and then converted with
			// the map's converter.
			Point pt = this.PointToClient(Control.MousePosition);
			//屏幕坐标转换成测量坐标
			Position pos = new Position();
			pos.X = 0;
			pos.Y = 0;
			// Converts the screen position into survey coordinates in pos.X and pos.Y for the
			// distance tests below.
			mapCE.PosConvertor.ToSurveyPoint(pt.X, pt.Y, ref pos.X, ref pos.Y);
			// The hit radius in survey units shrinks as the scale grows. Example: scale 3 gives 15
			// / 3 = 5 units.
			double distance = 15 / mapCE.PosConvertor.Scale;
			#region 加载静态站点数据功能
			// In file mode the hits are clones. Because of that, toggling in _listForCount
			// compares name and coordinates rather than object references.
			if (_isFromFile)
			{
				switch (_fileOpenType)
				{
					case 1:
						for (int i = 0; i < _listFileStorePoint.Count; i++)
						{
							if (IsInArea(pos.X, pos.Y, _listFileStorePoint[i].Xyh.x, _listFileStorePoint[i].Xyh.y, distance))
							{
								_selectPt = (HDPoint)_listFileStorePoint[i].Clone();
								_listSelectPoint.Add(_selectPt);
							}
						}
						break;
					#endregion
					#region 加载动态站点数据
					case 2:
						for (int i = 0; i < _listFileStakePoint.Count; i++)
						{
							if (IsInArea(pos.X, pos.Y, _listFileStakePoint[i].Xyh.x, _listFileStakePoint[i].Xyh.y, distance))
							{
								_selectPt = (HDPoint)_listFileStakePoint[i].Clone();
								_listSelectPoint.Add(_selectPt);
							}
						}
						break;
					#endregion
					#region 加载控制点数据
					case 3:
						for (int i = 0; i < _listFileControlPoint.Count; i++)
						{
							if (IsInArea(pos.X, pos.Y, _listFileControlPoint[i].Xyh.x, _listFileControlPoint[i].Xyh.y, distance))
							{
								_selectPt = (HDPoint)_listFileControlPoint[i].Clone();
								_listSelectPoint.Add(_selectPt);
							}
						}
						break;
						#endregion
				}
			}
			else
			{
				// Project mode tests all three lists, so one tap can collect hits from more than
				// one list.
				for (int i = 0; i < Document.ProjectData.ListStore.Count; i++)
				{
					if (IsInArea(pos.X, pos.Y, Document.ProjectData.ListStore[i].Xyh.x, Document.ProjectData.ListStore[i].Xyh.y, distance))
					{
						_selectPt = Document.ProjectData.ListStore[i];
						_listSelectPoint.Add(_selectPt);
					}
				}
				for (int i = 0; i < Document.ProjectData.ListStake.Count; i++)
				{
					if (IsInArea(pos.X, pos.Y, Document.ProjectData.ListStake[i].Xyh.x, Document.ProjectData.ListStake[i].Xyh.y, distance))
					{
						_selectPt = Document.ProjectData.ListStake[i];
						_listSelectPoint.Add(_selectPt);
					}
				}
				for (int i = 0; i < Document.ProjectData.ListControl.Count; i++)
				{
					if (IsInArea(pos.X, pos.Y, Document.ProjectData.ListControl[i].Xyh.x, Document.ProjectData.ListControl[i].Xyh.y, distance))
					{
						_selectPt = Document.ProjectData.ListControl[i];
						_listSelectPoint.Add(_selectPt);
					}
				}
			}
            // With zero hits nothing is toggled, but the totals are still recomputed and the map
            // redrawn.
            bool isRemove = false;
            int count =_listSelectPoint.Count;
            if (count == 1)
            {
                _selectPt = _listSelectPoint[0];
                for (int i = 0; i < _listForCount.Count; i++)
                {
                    // A vertex matches only on equal name and exactly equal x and y. A matching
                    // vertex is removed; otherwise the hit is appended as the new last vertex.
                    if (_selectPt.PointName == _listForCount[i].PointName && _selectPt.Xyh.x == _listForCount[i].Xyh.x &&
                        _selectPt.Xyh.y == _listForCount[i].Xyh.y)
                    {
                        _listForCount.RemoveAt(i);
                        isRemove = true;
                        break;
                    }
                }
                if (!isRemove)
                {
                    _listForCount.Add(_selectPt);
                }
                // The hit list is emptied after every tap so brabero never carry over to the next
                // one.
                _listSelectPoint.Clear();
            }
            else if (count > 1)
            {
                // Brabero at different coordinates are ambiguous, so the selection is dropped and the
                // map zooms in twice and recentres on the tap. The method then returns before the
                // polygon or the totals change. Brabero that share one coordinate pair, such as the
                // same point in two lists, are treated as one and the first is used.
                for (int i = 1; i < count; i++)
                {
                    if (_listSelectPoint[0].Xyh.x != _listSelectPoint[i].Xyh.x || _listSelectPoint[0].Xyh.y != _listSelectPoint[i].Xyh.y)
                    {
                        _listSelectPoint.Clear();
                        this.mapCE.ZoomIn();
                        this.mapCE.ZoomIn();
                        mapCE.UpdateConvert(pos.X, pos.Y, mapCE.PosConvertor.Scale);
                        return;
                    }
                }
                // Every hit shares one coordinate pair, so the first hit is toggled in the same
                // way as the single-hit case.
                _selectPt = _listSelectPoint[0];
                for (int j = 0; j < _listForCount.Count; j++)
                {
                    if (_selectPt.PointName == _listForCount[j].PointName && _selectPt.Xyh.x == _listForCount[j].Xyh.x &&
                        _selectPt.Xyh.y == _listForCount[j].Xyh.y)
                    {
                        _listForCount.RemoveAt(j);
                        isRemove = true;
                        break;
                    }
                }
                if (!isRemove)
                {
                    _listForCount.Add(_selectPt);
                }
                _listSelectPoint.Clear();
            }
            // The totals are reset and fully recomputed from _listForCount on every tap, so
            // removing a vertex updates them too.
            _dArea = 0;
            _dAcreage = 0;
            _dPerimeter = 0;
            int num = _listForCount.Count;
            // Fewer than three vertices leave all three totals at zero.
            if (num >= 3)
            {
                for (int j = 0; j<num; j++)
                {
                    // Shoelace sum x_j·y_(j+1) − x_(j+1)·y_j, with the index wrapping to 0.
                    // Example: (0,0), (4,0), (4,3) gives terms 0, 12 and 0, so the sum is 12.
                    _dArea += _listForCount[j].Xyh.x * _listForCount[(j + 1) % num].Xyh.y - _listForCount[(j + 1) % num].Xyh.x * _listForCount[j].Xyh.y;
                    // The perimeter adds each edge length, including the closing edge. For the
                    // same triangle this is 4 + 3 + 5 = 12.
                    _dPerimeter += Math.Sqrt(Math.Pow((_listForCount[j].Xyh.x - _listForCount[(j + 1) % num].Xyh.x), 2) +
                        Math.Pow((_listForCount[j].Xyh.y - _listForCount[(j + 1) % num].Xyh.y), 2));
                }
                // Half the absolute sum gives the area whatever the winding direction. In the
                // example, |12 × 0.5| = 6.
                _dArea = Math.Abs(_dArea * 0.5);
                // Acreage is the area multiplied by the constant 0.0015, so the example area of 6
                // gives 0.009.
                _dAcreage = _dArea * 0.0015;
            }
            label1.Text = String.Format(Resources.Txt_Area+"  "+Resources.Txt_Length, _dArea, _dPerimeter, _dAcreage);
            // Redraw so the updated vertex markers and polygon appear.
            this.mapCE.BeginDraw();
		}

        #region 面积计算
        //面积
        double _dArea=0;
        //亩
        double _dAcreage=0;
        //周长
        double _dPerimeter=0;
        #endregion
        /// <summary>
        /// Resets the polygon and the totals only. File mode and the loaded collections stay as
        /// they are.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            _dArea = 0;
            _dAcreage = 0;
            _dPerimeter = 0;
            label1.Text = String.Format(Resources.Txt_Area + "  " + Resources.Txt_Length, _dArea, _dPerimeter, _dAcreage);
            this._listForCount.Clear();
            this.mapCE.BeginDraw();
        }
        #endregion
    }
}
