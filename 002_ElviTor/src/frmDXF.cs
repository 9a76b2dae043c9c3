/*
 * Loads a DXF or SHP drawing into the shared Document.SurveySet, lists its layers with visibility
 * checkboxes and draws it on a map control. Initialize restores the map's centre, scale and scale
 * index from SurveySet, and Release writes them back, so the view carries over between showings of
 * the cached instance. Loading replaces SurveySet.dxf, refills the layer list, hooks Draw2 into
 * the map's paint event and fits the view to the drawing's bounding box. Map clicks become survey
 * coordinates for the drawing's pick methods, while the scroll bar and the fit button both drive
 * the map's scale index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AutoDXF;
using QUADATIA.Data;
using QUADATIA.SHP;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public class frmDXF : FormEx
	{
		public AutoDXF.Point SelectedPoint;

		public AutoDXF.Line SelectedLine;

		public AutoDXF.Polyline SelectedPolyline;

		public LwPolyline SelectedLwPolyline;

		private static frmDXF s_Instance;

		/// <summary>
		/// Survey coordinates of the last map click, filled through the ref arguments of
		/// ToSurveyPoint.
		/// </summary>
		public double CurrentX;

		public double CurrentY;

		private IContainer components;

		private QUADATIAButton btCancel;

		private MapCE mapCE1;

		private ImageButton btnAutoSize;

		private Button btLoadDxf;

		private ListView lvLayers;

		private ColumnHeader columnHeader1;

		private Label lbPath;

		private VScrollBar vScrollBar1;

		private Label label2;

		private CheckBox cbIsEnableDXFbg;

		private Label label1;

		private Pen blackPen = new Pen(Color.Black);

		private Brush blackBrush = new SolidBrush(Color.Black);

		private Font font = new Font("宋体", 10f, FontStyle.Regular);

		/// <summary>
		/// Cleared while Showlayers fills the list, so lvLayers_ItemCheck ignores checks set by
		/// code rather than by the user.
		/// </summary>
		private bool IsItemChecked = true;

		/// <summary>
		/// Created on first access and returned on every later access.
		/// </summary>
		public static frmDXF Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new frmDXF();
				}
				return s_Instance;
			}
		}

		/// <summary>
		/// Hides the base ShowDialog so that Boss is set before the form is shown modally.
		/// </summary>
		public new DialogResult ShowDialog(Control boss)
		{
			base.Boss = boss;
			return ShowDialog();
		}

		public frmDXF()
		{
			InitializeComponent();
			base.KeepWhenClosing = true;
		}

		protected override void Initialize()
		{
			mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
			mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
			cbIsEnableDXFbg.Checked = Document.SurveySet.IsEnableDXFbg;
			// The scroll bar runs opposite to the scale index: value = 53 - index, so the
			// designer's index 28 gives value 25. Setting Value raises ValueChanged, which maps it
			// back to the same index.
			vScrollBar1.Value = 53 - mapCE1.ScaleIndex;
			base.Initialize();
			CheckEnabledStatus();
		}

		protected override void Release()
		{
			// Saves the current view before base.Release, so the next Initialize can restore it.
			Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
			Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
			Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
			Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;
			base.Release();
		}

		public void Showlayers()
		{
			IsItemChecked = false;
			// With no drawing or no path read, the existing list is left as it is.
			if (Document.SurveySet.dxf != null && Document.SurveySet.dxf.fPath != null)
			{
				lvLayers.Items.Clear();
				List<Layer> list = Document.SurveySet.dxf.ListLayer();
				if (list == null)
				{
					return;
				}
				for (int i = 0; i < list.Count; i++)
				{
					ListViewItem listViewItem = new ListViewItem(Document.SurveySet.dxf.ListLayer()[i].name);
					listViewItem.Checked = Document.SurveySet.dxf.ListLayer()[i].IsLayerVisible;
					lvLayers.Items.Add(listViewItem);
				}
			}
			IsItemChecked = true;
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void btnAutoSize_Click(object sender, EventArgs e)
		{
			mapCE1.AutoAdjustView(Document.SurveySet.dxf.Boundbox.Xmin, Document.SurveySet.dxf.Boundbox.Xmax, Document.SurveySet.dxf.Boundbox.Ymin, Document.SurveySet.dxf.Boundbox.Ymax);
			vScrollBar1.Value = 53 - mapCE1.ScaleIndex;
		}

		private void btLoadDxf_Click(object sender, EventArgs e)
		{
			FileDialogResult result = new FileDialogResult();
			if (Document.SelectFile(this, true, "DXF files(*.dxf)|*.dxf|SHP files(*.shp)|*.shp", "DXF文件(*.dxf)|*.dxf|SHP文件(*.shp)|*.shp", ref result) != DialogResult.OK)
			{
				return;
			}
			string selectedFileFullPath = result.SelectedFileFullPath;
			Document.SurveySet.dxf = null;
			// The extension is compared in lower case, so ".SHP" also selects SHP; any other
			// extension is read as DXF.
			if (Path.GetExtension(selectedFileFullPath).ToLower() == ".shp")
			{
				Document.SurveySet.dxf = new SHP();
			}
			else
			{
				Document.SurveySet.dxf = new DXF();
			}
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				try
				{
					Document.SurveySet.dxf.Read(selectedFileFullPath);
					Showlayers();
					// Removing before adding keeps Draw2 attached once, even after repeated loads.
					mapCE1.PaintMapCE -= new DrawObjectHandler(Draw2);
					mapCE1.PaintMapCE += new DrawObjectHandler(Draw2);
					mapCE1.BeginDraw();
					lbPath.Text = ShortString(Document.SurveySet.dxf.fPath, 30);
					mapCE1.AutoAdjustView(Document.SurveySet.dxf.Boundbox.Xmin, Document.SurveySet.dxf.Boundbox.Xmax, Document.SurveySet.dxf.Boundbox.Ymin, Document.SurveySet.dxf.Boundbox.Ymax);
					CheckEnabledStatus();
				}
				catch (NotSupportedException ex)
				{
					// A fresh DXF replaces the reader that failed, so SurveySet.dxf is not left
					// null. Other exceptions propagate after the finally block restores the
					// cursor.
					Document.SurveySet.dxf = null;
					Document.SurveySet.dxf = new DXF();
					MessageBox.Show(ex.Message);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public void Draw2(Graphics g, ScreenPointConvertor convertor)
		{
			Document.SurveySet.dxf.Draw(g, blackPen, blackBrush, font, convertor);
		}

		private void mapCE1_Click(object sender, EventArgs e)
		{
			// Clicks are ignored until a file has been read.
			if (Document.SurveySet.dxf.fPath == null)
			{
				return;
			}
			System.Drawing.Point point = mapCE1.PointToClient(Control.MousePosition);
			mapCE1.PosConvertor.ToSurveyPoint(point.X, point.Y, ref CurrentX, ref CurrentY);
			Document.SurveySet.dxf.PickWindowLen = 7;
			// Earlier picks are cleared, then all four kinds are picked from the same point before
			// the redraw.
			Document.SurveySet.dxf.ClearPick();
			SelectedPoint = Document.SurveySet.dxf.PickPoint(CurrentX, CurrentY, mapCE1.PosConvertor);
			SelectedLine = Document.SurveySet.dxf.PickLine(CurrentX, CurrentY, mapCE1.PosConvertor);
			SelectedPolyline = Document.SurveySet.dxf.PickPolyLine(CurrentX, CurrentY, mapCE1.PosConvertor);
			SelectedLwPolyline = Document.SurveySet.dxf.PickLwPolyline(CurrentX, CurrentY, mapCE1.PosConvertor);
			mapCE1.BeginDraw();
		}

		private void lvLayers_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!IsItemChecked)
			{
				return;
			}
			try
			{
				int index = e.Index;
				// ItemCheck is raised before the item's Checked value changes, so this reads the
				// old state. A layer being checked gets a positive color (3 stays 3), and one
				// being unchecked gets a negative color (3 becomes -3). Any exception skips the
				// redraw and is ignored.
				if (lvLayers.Items[index].Checked)
				{
					Document.SurveySet.dxf.ListLayer()[index].color = 0 - Math.Abs(Document.SurveySet.dxf.ListLayer()[index].color);
				}
				else
				{
					Document.SurveySet.dxf.ListLayer()[index].color = Math.Abs(Document.SurveySet.dxf.ListLayer()[index].color);
				}
				mapCE1.BeginDraw();
			}
			catch (Exception)
			{
			}
		}

		private void lvLayers_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Keeps the last len characters behind "...": a 40-character path with len 30 becomes 33
		/// characters.
		/// </summary>
		private string ShortString(string str, int len)
		{
			if (str.Length <= len)
			{
				return str;
			}
			string text = str.Substring(str.Length - len, len);
			return "..." + text;
		}

		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// Uses the same 53 - value mapping as Initialize and btnAutoSize_Click, so the bar and
			// the map stay in step.
			mapCE1.SetScaleIndex(53 - vScrollBar1.Value);
		}

		private void frmDXF_Load(object sender, EventArgs e)
		{
		}

		private void IsEnableDXFbg_CheckStateChanged(object sender, EventArgs e)
		{
			Document.SurveySet.IsEnableDXFbg = cbIsEnableDXFbg.Checked;
		}

		private void lvLayers_SelectedIndexChanged_1(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The fit button, background checkbox and scroll bar are enabled only when a drawing
		/// exists and its bounding box is not empty.
		/// </summary>
		private void CheckEnabledStatus()
		{
			bool flag = true;
			if (Document.SurveySet.dxf == null)
			{
				flag = false;
			}
			else if (Document.SurveySet.dxf.Boundbox.IsEmpty())
			{
				flag = false;
			}
			btnAutoSize.Enabled = (cbIsEnableDXFbg.Enabled = (vScrollBar1.Enabled = flag));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ElviTor.frmDXF));
			this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
			this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
			this.btLoadDxf = new System.Windows.Forms.Button();
			this.lvLayers = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lbPath = new System.Windows.Forms.Label();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.label2 = new System.Windows.Forms.Label();
			this.cbIsEnableDXFbg = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btCancel
			// 
			componentResourceManager.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.AsSwitch = false;
			this.btCancel.ButtonBackground = ((System.Drawing.Image)(componentResourceManager.GetObject("btCancel.ButtonBackground")));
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
			this.btCancel.Tag = "1";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// mapCE1
			// 
			componentResourceManager.ApplyResources(this.mapCE1, "mapCE1");
			this.mapCE1.BackColor = System.Drawing.Color.White;
			this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapCE1.Name = "mapCE1";
			this.mapCE1.ScaleIndex = 28;
			this.mapCE1.Click += new System.EventHandler(this.mapCE1_Click);
			// 
			// btnAutoSize
			// 
			componentResourceManager.ApplyResources(this.btnAutoSize, "btnAutoSize");
			this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
			this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleLine;
			this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Image_Only;
			this.btnAutoSize.ChangeCheckWhenClick = true;
			this.btnAutoSize.Checked = false;
			this.btnAutoSize.DrawFocusLine = true;
			this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.MiddleCenter;
			this.btnAutoSize.ImageDisabled = ((System.Drawing.Bitmap)(componentResourceManager.GetObject("btnAutoSize.ImageDisabled")));
			this.btnAutoSize.ImageEnabled = ((System.Drawing.Bitmap)(componentResourceManager.GetObject("btnAutoSize.ImageEnabled")));
			this.btnAutoSize.ImageSize = new System.Drawing.Size(0, 0);
			this.btnAutoSize.IsCheckButton = false;
			this.btnAutoSize.MoveText = true;
			this.btnAutoSize.Name = "btnAutoSize";
			this.btnAutoSize.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnAutoSize.Space = 2;
			this.btnAutoSize.TransparenceImage = false;
			this.btnAutoSize.Click += new System.EventHandler(this.btnAutoSize_Click);
			// 
			// btLoadDxf
			// 
			componentResourceManager.ApplyResources(this.btLoadDxf, "btLoadDxf");
			this.btLoadDxf.Name = "btLoadDxf";
			this.btLoadDxf.Click += new System.EventHandler(this.btLoadDxf_Click);
			// 
			// lvLayers
			// 
			componentResourceManager.ApplyResources(this.lvLayers, "lvLayers");
			this.lvLayers.CheckBoxes = true;
			this.lvLayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvLayers.Name = "lvLayers";
			this.lvLayers.View = System.Windows.Forms.View.Details;
			this.lvLayers.SelectedIndexChanged += new System.EventHandler(this.lvLayers_SelectedIndexChanged_1);
			this.lvLayers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvLayers_ItemCheck);
			// 
			// columnHeader1
			// 
			componentResourceManager.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// lbPath
			// 
			componentResourceManager.ApplyResources(this.lbPath, "lbPath");
			this.lbPath.Name = "lbPath";
			// 
			// vScrollBar1
			// 
			componentResourceManager.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.Maximum = 63;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// label2
			// 
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// cbIsEnableDXFbg
			// 
			componentResourceManager.ApplyResources(this.cbIsEnableDXFbg, "cbIsEnableDXFbg");
			this.cbIsEnableDXFbg.Name = "cbIsEnableDXFbg";
			this.cbIsEnableDXFbg.CheckStateChanged += new System.EventHandler(this.IsEnableDXFbg_CheckStateChanged);
			// 
			// label1
			// 
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// frmDXF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.cbIsEnableDXFbg);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.lvLayers);
			this.Controls.Add(this.btLoadDxf);
			this.Controls.Add(this.btnAutoSize);
			this.Controls.Add(this.mapCE1);
			this.Controls.Add(this.lbPath);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "frmDXF";
			this.Load += new System.EventHandler(this.frmDXF_Load);
			this.ResumeLayout(false);

		}
	}
}
