/*
 * Shows the live receiver position on a map and stores survey points from it in several ways: a
 * single record, an averaged record, or automatic recording by distance or by timer. Each new fix
 * arrives through Document.GpsMsg.Position.GetNewData in UpdatePostionInfo. That method subtracts
 * the Regulate offsets and the antenna height, converts with BLH2XYh, subtracts the truckpt
 * offsets, stores the result in the X/Y/h fields, refreshes the labels and asks the map to redraw.
 * Draw then paints the point libraries, the heading arrow at X/Y and the work area. Initialize
 * attaches the handlers and restores the map view from SurveySet, and Release detaches them and
 * writes the view back. The IsWorking flag mutes drawing and position updates during setup and
 * while modal dialogs are open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI;

namespace ElviTor
{
	/// <summary>
	/// Class ctlStorePoint.
	/// </summary>
	public class ctlStorePoint : UserControlEx, IRegGps
	{
		/// <summary>
		/// Container that owns the buttons built with it; Dispose checks it before calling Release.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region 用户控件默认程序
		/// <summary>
		/// Overrides dispose to clean up the component list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Release runs before base.Dispose, so mapCE1 and its PosConvertor still exist when
			// Release reads the map centre and scale to save them.
			if (disposing && (components != null))
			{
				this.Release();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStorePoint));
			this.lbPostionH = new System.Windows.Forms.Label();
			this.lbPostionX = new System.Windows.Forms.Label();
			this.lbPostionY = new System.Windows.Forms.Label();
			this.tbPointName = new System.Windows.Forms.TextBox();
			this.timerAutoRecord = new System.Windows.Forms.Timer();
			this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
			this.lbRMSY = new System.Windows.Forms.Label();
			this.lbRMSX = new System.Windows.Forms.Label();
			this.lbRMSH = new System.Windows.Forms.Label();
			this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btAuto = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btIndirect = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btStorePointsLib = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
			this.panelPosition = new QUADATIA.UI.Controls.PanelEx(this.components);
			this.btnBLH = new QUADATIA.UI.Controls.ImageButton();
			this.btnXYH = new QUADATIA.UI.Controls.ImageButton();
			this.btDXF = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btnAVRStatic = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.panelPosition.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbPostionH
			// 
			resources.ApplyResources(this.lbPostionH, "lbPostionH");
			this.lbPostionH.Name = "lbPostionH";
			// 
			// lbPostionX
			// 
			resources.ApplyResources(this.lbPostionX, "lbPostionX");
			this.lbPostionX.Name = "lbPostionX";
			// 
			// lbPostionY
			// 
			resources.ApplyResources(this.lbPostionY, "lbPostionY");
			this.lbPostionY.Name = "lbPostionY";
			// 
			// tbPointName
			// 
			resources.ApplyResources(this.tbPointName, "tbPointName");
			this.tbPointName.Name = "tbPointName";
			// 
			// timerAutoRecord
			// 
			this.timerAutoRecord.Interval = 1000;
			this.timerAutoRecord.Tick += new System.EventHandler(this.timerAutoRecord_Tick);
			// 
			// mapCE1
			// 
			this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.mapCE1, "mapCE1");
			this.mapCE1.Name = "mapCE1";
			this.mapCE1.ScaleIndex = 28;
			// 
			// lbRMSY
			// 
			resources.ApplyResources(this.lbRMSY, "lbRMSY");
			this.lbRMSY.Name = "lbRMSY";
			// 
			// lbRMSX
			// 
			resources.ApplyResources(this.lbRMSX, "lbRMSX");
			this.lbRMSX.Name = "lbRMSX";
			// 
			// lbRMSH
			// 
			resources.ApplyResources(this.lbRMSH, "lbRMSH");
			this.lbRMSH.Name = "lbRMSH";
			// 
			// btZoomin
			// 
			this.btZoomin.AsSwitch = false;
			this.btZoomin.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btZoomin.ButtonBackground")));
			this.btZoomin.ButtonBorder = true;
			this.btZoomin.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btZoomin.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btZoomin.ButtonBorderWidth = 1;
			this.btZoomin.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btZoomin.ButtonTransparanceBackground = false;
			this.btZoomin.Checked = false;
			this.btZoomin.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btZoomin.FlatApperance = false;
			resources.ApplyResources(this.btZoomin, "btZoomin");
			this.btZoomin.ForeColor = System.Drawing.Color.Black;
			this.btZoomin.Name = "btZoomin";
			this.btZoomin.Click += new System.EventHandler(this.btZoomin_Click);
			// 
			// btZoomout
			// 
			this.btZoomout.AsSwitch = false;
			this.btZoomout.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btZoomout.ButtonBackground")));
			this.btZoomout.ButtonBorder = true;
			this.btZoomout.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btZoomout.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btZoomout.ButtonBorderWidth = 1;
			this.btZoomout.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btZoomout.ButtonTransparanceBackground = false;
			this.btZoomout.Checked = false;
			this.btZoomout.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btZoomout.FlatApperance = false;
			resources.ApplyResources(this.btZoomout, "btZoomout");
			this.btZoomout.ForeColor = System.Drawing.Color.Black;
			this.btZoomout.Name = "btZoomout";
			this.btZoomout.Click += new System.EventHandler(this.btZoomout_Click);
			// 
			// btCfg
			// 
			this.btCfg.AsSwitch = false;
			this.btCfg.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCfg.ButtonBackground")));
			this.btCfg.ButtonBorder = true;
			this.btCfg.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btCfg.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btCfg.ButtonBorderWidth = 1;
			this.btCfg.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btCfg.ButtonTransparanceBackground = false;
			this.btCfg.Checked = false;
			this.btCfg.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btCfg.FlatApperance = false;
			this.btCfg.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btCfg, "btCfg");
			this.btCfg.Name = "btCfg";
			this.btCfg.Click += new System.EventHandler(this.btCfg_Click);
			// 
			// btFocusCurrent
			// 
			this.btFocusCurrent.AsSwitch = false;
			this.btFocusCurrent.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btFocusCurrent.ButtonBackground")));
			this.btFocusCurrent.ButtonBorder = true;
			this.btFocusCurrent.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btFocusCurrent.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btFocusCurrent.ButtonBorderWidth = 1;
			this.btFocusCurrent.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btFocusCurrent.ButtonTransparanceBackground = false;
			this.btFocusCurrent.Checked = false;
			this.btFocusCurrent.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btFocusCurrent.FlatApperance = false;
			this.btFocusCurrent.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btFocusCurrent, "btFocusCurrent");
			this.btFocusCurrent.Name = "btFocusCurrent";
			this.btFocusCurrent.Click += new System.EventHandler(this.btFocusCurrent_Click);
			// 
			// btRecord
			// 
			this.btRecord.AsSwitch = false;
			this.btRecord.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btRecord.ButtonBackground")));
			this.btRecord.ButtonBorder = true;
			this.btRecord.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btRecord.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btRecord.ButtonBorderWidth = 1;
			this.btRecord.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btRecord.ButtonTransparanceBackground = false;
			this.btRecord.Checked = false;
			this.btRecord.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btRecord.FlatApperance = false;
			this.btRecord.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btRecord, "btRecord");
			this.btRecord.Name = "btRecord";
			this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
			// 
			// btAverage
			// 
			this.btAverage.AsSwitch = false;
			this.btAverage.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btAverage.ButtonBackground")));
			this.btAverage.ButtonBorder = true;
			this.btAverage.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btAverage.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btAverage.ButtonBorderWidth = 1;
			this.btAverage.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btAverage.ButtonTransparanceBackground = false;
			this.btAverage.Checked = false;
			this.btAverage.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btAverage.FlatApperance = false;
			this.btAverage.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btAverage, "btAverage");
			this.btAverage.Name = "btAverage";
			this.btAverage.Click += new System.EventHandler(this.btAverage_Click);
			// 
			// btAuto
			// 
			this.btAuto.AsSwitch = false;
			this.btAuto.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btAuto.ButtonBackground")));
			this.btAuto.ButtonBorder = true;
			this.btAuto.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btAuto.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btAuto.ButtonBorderWidth = 1;
			this.btAuto.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btAuto.ButtonTransparanceBackground = false;
			this.btAuto.Checked = false;
			this.btAuto.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btAuto.FlatApperance = false;
			this.btAuto.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btAuto, "btAuto");
			this.btAuto.Name = "btAuto";
			this.btAuto.Click += new System.EventHandler(this.buttonAuto_Click);
			// 
			// btIndirect
			// 
			this.btIndirect.AsSwitch = false;
			this.btIndirect.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btIndirect.ButtonBackground")));
			this.btIndirect.ButtonBorder = true;
			this.btIndirect.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btIndirect.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btIndirect.ButtonBorderWidth = 1;
			this.btIndirect.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btIndirect.ButtonTransparanceBackground = false;
			this.btIndirect.Checked = false;
			this.btIndirect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btIndirect.FlatApperance = false;
			this.btIndirect.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btIndirect, "btIndirect");
			this.btIndirect.Name = "btIndirect";
			this.btIndirect.Click += new System.EventHandler(this.btIndirect_Click);
			// 
			// btStorePointsLib
			// 
			this.btStorePointsLib.AsSwitch = false;
			this.btStorePointsLib.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btStorePointsLib.ButtonBackground")));
			this.btStorePointsLib.ButtonBorder = true;
			this.btStorePointsLib.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btStorePointsLib.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btStorePointsLib.ButtonBorderWidth = 1;
			this.btStorePointsLib.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btStorePointsLib.ButtonTransparanceBackground = false;
			this.btStorePointsLib.Checked = false;
			this.btStorePointsLib.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btStorePointsLib.FlatApperance = false;
			this.btStorePointsLib.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btStorePointsLib, "btStorePointsLib");
			this.btStorePointsLib.Name = "btStorePointsLib";
			this.btStorePointsLib.Click += new System.EventHandler(this.btStorePointsLib_Click);
			// 
			// btnAutoSize
			// 
			this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
			this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.RECTANGULAR;
			this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NOTHING;
			this.btnAutoSize.ChangeCheckWhenClick = true;
			this.btnAutoSize.Checked = false;
			this.btnAutoSize.DrawFocusLine = true;
			this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.HORIZONTAL;
			this.btnAutoSize.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageDisabled")));
			this.btnAutoSize.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageEnabled")));
			this.btnAutoSize.ImageSize = new System.Drawing.Size(0, 0);
			this.btnAutoSize.IsCheckButton = false;
			resources.ApplyResources(this.btnAutoSize, "btnAutoSize");
			this.btnAutoSize.MoveText = true;
			this.btnAutoSize.Name = "btnAutoSize";
			this.btnAutoSize.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnAutoSize.Space = 2;
			this.btnAutoSize.TransparenceImage = false;
			this.btnAutoSize.Click += new System.EventHandler(this.btnAutoSize_Click);
			// 
			// panelPosition
			// 
			this.panelPosition.BoardColor = System.Drawing.Color.Black;
			this.panelPosition.BoardLine = true;
			this.panelPosition.Controls.Add(this.lbPostionX);
			this.panelPosition.Controls.Add(this.lbPostionY);
			this.panelPosition.Controls.Add(this.lbRMSY);
			this.panelPosition.Controls.Add(this.lbPostionH);
			this.panelPosition.Controls.Add(this.lbRMSX);
			this.panelPosition.Controls.Add(this.lbRMSH);
			resources.ApplyResources(this.panelPosition, "panelPosition");
			this.panelPosition.Name = "panelPosition";
			// 
			// btnBLH
			// 
			this.btnBLH.BorderColor = System.Drawing.Color.Black;
			this.btnBLH.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.RECTANGULAR;
			this.btnBLH.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NOTHING;
			this.btnBLH.ChangeCheckWhenClick = true;
			this.btnBLH.Checked = false;
			this.btnBLH.DrawFocusLine = false;
			this.btnBLH.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.HORIZONTAL;
			this.btnBLH.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnBLH.ImageDisabled")));
			this.btnBLH.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnBLH.ImageEnabled")));
			this.btnBLH.ImageSize = new System.Drawing.Size(0, 0);
			this.btnBLH.IsCheckButton = true;
			resources.ApplyResources(this.btnBLH, "btnBLH");
			this.btnBLH.MoveText = true;
			this.btnBLH.Name = "btnBLH";
			this.btnBLH.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnBLH.Space = 2;
			this.btnBLH.TransparenceImage = false;
			this.btnBLH.Click += new System.EventHandler(this.btn_ShowTypeSelect);
			// 
			// btnXYH
			// 
			this.btnXYH.BorderColor = System.Drawing.Color.Black;
			this.btnXYH.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.RECTANGULAR;
			this.btnXYH.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NOTHING;
			this.btnXYH.ChangeCheckWhenClick = true;
			this.btnXYH.Checked = true;
			this.btnXYH.DrawFocusLine = false;
			this.btnXYH.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.HORIZONTAL;
			this.btnXYH.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnXYH.ImageDisabled")));
			this.btnXYH.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnXYH.ImageEnabled")));
			this.btnXYH.ImageSize = new System.Drawing.Size(0, 0);
			this.btnXYH.IsCheckButton = true;
			resources.ApplyResources(this.btnXYH, "btnXYH");
			this.btnXYH.MoveText = true;
			this.btnXYH.Name = "btnXYH";
			this.btnXYH.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
			this.btnXYH.Space = 2;
			this.btnXYH.TransparenceImage = false;
			this.btnXYH.Click += new System.EventHandler(this.btn_ShowTypeSelect);
			// 
			// btDXF
			// 
			this.btDXF.AsSwitch = false;
			this.btDXF.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btDXF.ButtonBackground")));
			this.btDXF.ButtonBorder = true;
			this.btDXF.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btDXF.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btDXF.ButtonBorderWidth = 1;
			this.btDXF.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btDXF.ButtonTransparanceBackground = false;
			this.btDXF.Checked = false;
			this.btDXF.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btDXF.FlatApperance = false;
			resources.ApplyResources(this.btDXF, "btDXF");
			this.btDXF.ForeColor = System.Drawing.Color.Black;
			this.btDXF.Name = "btDXF";
			this.btDXF.Click += new System.EventHandler(this.btDXF_Click);

			// 
			// btnAVRStatic
			// 
			this.btnAVRStatic.AsSwitch = false;
			this.btnAVRStatic.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnAVRStatic.ButtonBackground")));
			this.btnAVRStatic.ButtonBorder = true;
			this.btnAVRStatic.ButtonBorderColor = System.Drawing.Color.Gray;
			this.btnAVRStatic.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btnAVRStatic.ButtonBorderWidth = 1;
			this.btnAVRStatic.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btnAVRStatic.ButtonTransparanceBackground = false;
			this.btnAVRStatic.Checked = false;
			this.btnAVRStatic.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAVRStatic.FlatApperance = false;
			resources.ApplyResources(this.btnAVRStatic, "btnAVRStatic");
			this.btnAVRStatic.ForeColor = System.Drawing.Color.Black;
			this.btnAVRStatic.Name = "btnAVRStatic";
			this.btnAVRStatic.Click += new System.EventHandler(this.btnAVRStatic_Click);
			// 
			// ctlStorePoint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnAVRStatic);
			this.Controls.Add(this.btDXF);
			this.Controls.Add(this.btnXYH);
			this.Controls.Add(this.btnBLH);
			this.Controls.Add(this.btnAutoSize);
			this.Controls.Add(this.btCfg);
			this.Controls.Add(this.btFocusCurrent);
			this.Controls.Add(this.btZoomout);
			this.Controls.Add(this.btZoomin);
			this.Controls.Add(this.panelPosition);
			this.Controls.Add(this.btRecord);
			this.Controls.Add(this.btStorePointsLib);
			this.Controls.Add(this.btIndirect);
			this.Controls.Add(this.btAuto);
			this.Controls.Add(this.btAverage);
			this.Controls.Add(this.mapCE1);
			this.Controls.Add(this.tbPointName);
			resources.ApplyResources(this, "$this");
			this.Name = "ctlStorePoint";
			this.panelPosition.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region 成员变量声明
		/// <summary>
		/// Geodetic position of the latest fix, after the Regulate offsets and antenna height are
		/// removed; UpdatePostionInfo writes it and btn_ShowTypeSelect formats it in BLH mode.
		/// </summary>
		private double B;
		private double L;
		private double H;
		/// <summary>
		/// Grid position of the latest fix after the truckpt offsets; UpdatePostionInfo writes it
		/// and Draw places the arrow there.
		/// </summary>
		private double X;
		private double Y;
		private double h;
		/// <summary>
		/// Pixel position of the arrow, filled by convertor.ToClientPoint in Draw.
		/// </summary>
		private int x;
		private int y;
		/// <summary>
		/// Heading from the direction filter, in radians as the Math.PI arithmetic in Draw shows;
		/// it drives both the map rotation and the arrow rotation.
		/// </summary>
		private double azi;
		/// <summary>
		/// Drawing resources created in Initialize and disposed in Release; DrawDXF also paints
		/// with them.
		/// </summary>
		private Pen blackPen;
		private Brush blackBrush;
		private Brush greenBrush;
		private Font font;
		/// <summary>
		/// Axis-aligned bounds of the visible area in survey coordinates, recomputed on every Draw
		/// and used to cull library points and the arrow.
		/// </summary>
		private double minx, miny, maxx, maxy;

		/// <summary>
		/// Label prefixes set by InitiaNEZ from IsShowXYH; in XYH mode with no GPS they are shown
		/// on their own, without a value.
		/// </summary>
		string NorX, EorY, ZorH;
		/// <summary>
		/// True while automatic recording is active; together with AutoMode it tells the stop paths
		/// whether to remove the AutoRecord handler or stop the timer.
		/// </summary>
		private bool isautorecording;
		#endregion
		#region UI代码
		private System.Windows.Forms.Label lbPostionX;
		private System.Windows.Forms.Label lbPostionY;
		private System.Windows.Forms.TextBox tbPointName;
		private MapCE mapCE1;
		private Timer timerAutoRecord;
		private Label lbRMSY;
		private Label lbRMSX;
		private Label lbRMSH;
		private QUADATIAButton btZoomin;
		private QUADATIAButton btZoomout;
		private QUADATIAButton btCfg;
		private QUADATIAButton btFocusCurrent;
		private QUADATIAButton btRecord;
		private QUADATIAButton btAverage;
		private QUADATIAButton btAuto;
		private QUADATIAButton btIndirect;
		private Label lbPostionH;
		private QUADATIAButton btStorePointsLib;
		private ImageButton btnAutoSize;
		/// <summary>
		/// A separate resource manager from the one InitializeComponent uses, kept so InitiaNEZ can
		/// reload the btnXYH images later.
		/// </summary>
		private System.ComponentModel.ComponentResourceManager resources;
		private PanelEx panelPosition;
		private ImageButton btnBLH;
		private ImageButton btnXYH;
		private QUADATIAButton btDXF;
		private QUADATIAButton btnAVRStatic;
		#endregion
		#region 构造/析构
		/// <summary>
		/// While false, Draw, DrawDXF and UpdatePostionInfo return at once; setup code and dialog
		/// handlers clear it and set it again afterwards.
		/// </summary>
		public bool IsWorking = true;//界面保护
		/// <summary>
		/// Constructor
		/// </summary>
		public ctlStorePoint()
		{
			InitializeComponent();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStorePoint));
		}

		/// <summary>
		/// Order matters here. IsWorking is cleared first so that fixes arriving during setup are
		/// ignored. DrawDXF is attached before Draw, and multicast delegates run in subscription
		/// order, so the DXF background is painted under the points and the arrow. IsWorking is set
		/// again only once the labels are ready, and the final UpdatePostionInfo call with an empty
		/// GpsPoint fills every label at once.
		/// </summary>
		protected override void Initialize()
		{
			IsWorking = false;

			blackPen = new System.Drawing.Pen(System.Drawing.Color.Black);
			blackBrush = new SolidBrush(System.Drawing.Color.Black);
			greenBrush = new SolidBrush(System.Drawing.Color.Green);
			font = new Font("Courier New", 10, FontStyle.Regular);
			this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
			this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
			if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
			{
				this.mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(this.DrawDXF);
			}
			this.mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(this.Draw);
			this.RegGps();

			if (Document.Gps.IsConnected)
			{
				// Asks the analyzer for position and PDOP messages, so that the Position and Pdop
				// feeds read by the recording methods receive data.
				RequestLog[] item = { new RequestLog(LogData.Position, LogType.Mix, 1, false), new RequestLog(LogData.Pdop, LogType.Mix, 1, false) };
				Document.Analyzer.MixLog(item);
			}

			// The name box shows the name the next point would get, built from the family name and
			// the current PointID.
			tbPointName.Text = Document.SurveySet.PointFamilyName +
				Document.SurveySet.PointID.ToString();
			// Passing the button that matches the saved BLHorXYH makes the toggles and labels
			// agree with a choice made in another window.
			btn_ShowTypeSelect(Document.SurveySet.BLHorXYH == BLHorXYHSelect.BLH ? btnBLH : btnXYH, new EventArgs());//为了在调度窗口设置过之后，测量这个界面出来的是对应选中的

			IsWorking = true; 
			InitiaNEZ();
			UpdatePostionInfo(new GpsPoint());
		}

		/// <summary>
		/// Removes the position handler and both paint handlers. If auto recording is on, it also
		/// undoes the AutoRecord subscription (modes 0 and 1) or stops the timer (mode 2), so that
		/// points are no longer stored after the control is gone. Finally it saves the map centre,
		/// scale factor and scale index to SurveySet, where Initialize and btDXF_Click restore
		/// them.
		/// </summary>
		protected override void Release()
		{
			blackPen.Dispose();
			blackBrush.Dispose();
			greenBrush.Dispose();
			font.Dispose();
			Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);
			mapCE1.PaintMapCE -= new QUADATIA.Data.DrawObjectHandler(this.Draw);
			this.mapCE1.PaintMapCE -= new QUADATIA.Data.DrawObjectHandler(this.DrawDXF);
			if (isautorecording)
			{
				switch (Document.SurveySet.AutoMode)
				{
					case 0:
					case 1:
						Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
						break;
					case 2:
						timerAutoRecord.Enabled = false;
						break;
					default:
						break;
				}
				btAuto.ButtonBackground = ElviTor.Properties.Resources.auto_record;
				isautorecording = false;
			}

			Document.SurveySet.CurrentX = this.mapCE1.PosConvertor.CenterX;
			Document.SurveySet.CurrentY = this.mapCE1.PosConvertor.CenterY;
			Document.SurveySet.CurrentScaleFactor = this.mapCE1.PosConvertor.Scale;
			Document.SurveySet.CurrentScaleIndex = this.mapCE1.ScaleIndex;
		}

		/// <summary>
		/// Several keys reach the same action. Recording responds to Space, D3, F2 and Enter,
		/// averaging to A and D2, and auto recording to R and D1. Ctrl+Up and Ctrl+Down zoom, while
		/// the plain arrow keys pan the map.
		/// </summary>
		protected override void RegistAccelerator()
		{
			AddKey(btAverage, System.Windows.Forms.Keys.A, new EventHandler(btAverage_Click), Properties.Resources.TxtDescription_Average);
			AddKey(btAuto, System.Windows.Forms.Keys.R, new EventHandler(buttonAuto_Click), Properties.Resources.TxtDescription_AutoRecord);
			AddKey(btRecord, System.Windows.Forms.Keys.Space, new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);
			AddKey(btZoomin, System.Windows.Forms.Keys.Up | System.Windows.Forms.Keys.Control, new EventHandler(btZoomin_Click), Properties.Resources.TxtDescription_ZoomIn);
			AddKey(btZoomout, System.Windows.Forms.Keys.Down | System.Windows.Forms.Keys.Control, new EventHandler(btZoomout_Click), Properties.Resources.TxtDescription_ZoomOut);

			AddKey(mapCE1, System.Windows.Forms.Keys.Left, new EventHandler(mapCE1.ViewLeft), Properties.Resources.TxtDescription_Left);
			AddKey(mapCE1, System.Windows.Forms.Keys.Right, new EventHandler(mapCE1.ViewRight), Properties.Resources.TxtDescription_Right);
			AddKey(mapCE1, System.Windows.Forms.Keys.Up, new EventHandler(mapCE1.ViewUp), Properties.Resources.TxtDescription_Up);
			AddKey(mapCE1, System.Windows.Forms.Keys.Down, new EventHandler(mapCE1.ViewDown), Properties.Resources.TxtDescription_Down);

			AddKey(btAverage, System.Windows.Forms.Keys.D2, new EventHandler(btAverage_Click), Properties.Resources.TxtDescription_Average);
			AddKey(btAuto, System.Windows.Forms.Keys.D1, new EventHandler(buttonAuto_Click), Properties.Resources.TxtDescription_AutoRecord);
			AddKey(btRecord, System.Windows.Forms.Keys.D3, new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);
			AddKey(btRecord, System.Windows.Forms.Keys.F2, new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);

			AddKey(btRecord, System.Windows.Forms.Keys.Enter, new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);
        }
		#endregion
		#region 基本方法
		/// <summary>
		/// Draw self-object when refresh the context.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="convertor"></param>
		public void Draw(Graphics g,
			ScreenPointConvertor convertor)
		{
			// Skipped while IsWorking is false, so a dialog or a setup step never paints
			// half-updated state.
			if (!IsWorking) return;
			//calc bkground limit

			if (Document.SurveySet.IsRobustAzimuth)
			{
				this.azi = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
			}
			else
			{
				this.azi = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
			}

			// A fixed azimuth overrides walking-direction mode. Rotating the view by the negative
			// angle turns that direction toward the top of the screen.
			if (Document.SurveySet.IsFixAzi)
			{
				mapCE1.PosConvertor.Rotate = -Document.SurveySet.FixAzi;
			}
			else if (Document.SurveySet.IsWalkingDirection)
			{
				//对图面进行旋转
				mapCE1.PosConvertor.Rotate = -this.azi;
			}
			else
			{
				mapCE1.PosConvertor.Rotate = 0;
			}

			// With rotation, the screen rectangle maps to a rotated quadrilateral in survey space,
			// so all four corners are projected back. For example, if the corners give x values
			// 10, 40, 5 and 35, then minx is 5 and maxx is 40, and that box is passed to the
			// culling checks.
			double x1 = 0, y1 = 0, x2 = 0, y2 = 0, x3 = 0, y3 = 0, x4 = 0, y4 = 0;
			convertor.ToSurveyPoint(0, 0, ref x1, ref y1);
			convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, 0, ref x2, ref y2);
			convertor.ToSurveyPoint(0, (int)mapCE1.PosConvertor.ParentHeight, ref x3, ref y3);
			convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, (int)mapCE1.PosConvertor.ParentHeight, ref x4, ref y4);

			minx = System.Math.Min(System.Math.Min(x1, x2), System.Math.Min(x3, x4));
			maxx = System.Math.Max(System.Math.Max(x1, x2), System.Math.Max(x3, x4));
			miny = System.Math.Min(System.Math.Min(y1, y2), System.Math.Min(y3, y4));
			maxy = System.Math.Max(System.Math.Max(y1, y2), System.Math.Max(y3, y4));

			//draw controlpoins and store points
			if (Document.SurveySet.IsPrintStorePtLib)
			{

				// This return leaves Draw entirely, so with no connection and no demo mode, the
				// later libraries, the arrow and the work area are not painted either.
				if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
				{
					return;
				}

				// Each library's flags are copied from SurveySet on every paint, so a change in
				// the configuration dialog takes effect on the next redraw.
				Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;
				Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;
				Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;
				Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
			}
			if (Document.SurveySet.IsPrintControlPtLib)
			{
				if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
				{
					return;
				}

				Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
				Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
				Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
			}
			if (Document.SurveySet.IsPrintStakePtLib)
			{
				if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
				{
					return;
				}

				Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
				Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
				Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
			}

			// With no receiver status there is no fix to mark, so the arrow and the work area are
			// skipped.
			if (Document.Gps.Status == DallaRia.ConnectStatus.NONE)
			{
				return;
			}
			// X and Y are the values last written by UpdatePostionInfo, and the small cross is 2
			// pixels in each direction around that point.
			convertor.ToClientPoint(X, Y, ref x, ref y);
			if (IsInView(X, Y, minx, miny, maxx, maxy))
			{
				g.DrawLine(blackPen, x - 2, y, x + 2, y);
				g.DrawLine(blackPen, x, y - 2, x, y + 2);
				#region 绘制箭头
				// The arrowhead is defined in local pixels pointing along +x: the tip at (17,0),
				// the rear corners at (-6,±6) and the notch at (-4,0). It is rotated by b and then
				// moved onto the marker.
				double x1a, y1a, x2a, y2a, x3a, y3a, x4a, y4a;
				x1a = 17; y1a = 0;
				x2a = -6; y2a = -6;
				x3a = -6; y3a = 6;
				x4a = -4; y4a = 0;
				double b;
				// Subtracting π/2 turns the +x tip toward screen-up when the azimuth is 0. For
				// example, with azi 0 and no map rotation, b is -π/2 and the tip (17,0) becomes
				// (0,-17), 17 pixels above the marker. In walking mode the map already turns with
				// the heading, so the arrow stays pointing up. In fixed mode FixAzi is removed
				// because the map has been turned by that amount.
				if (Document.SurveySet.IsFixAzi)
				{
					b = this.azi - 0.5 * Math.PI - Document.SurveySet.FixAzi;
				}
				else if (Document.SurveySet.IsWalkingDirection)
				{
					b = -0.5 * Math.PI;
				}
				else
				{
					b = this.azi - 0.5 * Math.PI;
				}
				double t;
				// A standard 2D rotation. t keeps the old x because x is overwritten before the
				// matching y line uses it.
				t = x1a; x1a = t * (Math.Cos(b)) - y1a * (Math.Sin(b));
				y1a = t * (Math.Sin(b)) + y1a * (Math.Cos(b));
				t = x2a; x2a = t * (Math.Cos(b)) - y2a * (Math.Sin(b));
				y2a = t * (Math.Sin(b)) + y2a * (Math.Cos(b));
				t = x3a; x3a = t * (Math.Cos(b)) - y3a * (Math.Sin(b));
				y3a = t * (Math.Sin(b)) + y3a * (Math.Cos(b));
				t = x4a; x4a = t * (Math.Cos(b)) - y4a * (Math.Sin(b));
				y4a = t * (Math.Sin(b)) + y4a * (Math.Cos(b));
				x1a = x1a + x;
				y1a = y1a + y;
				x2a = x2a + x;
				y2a = y2a + y;
				x3a = x3a + x;
				y3a = y3a + y;
				x4a = x4a + x;
				y4a = y4a + y;
				// Two sides run to the tip and two to the notch, which draws the outline of a
				// notched arrowhead.
				g.DrawLine(blackPen, (int)x2a,
					(int)y2a,
					(int)x1a,
					(int)y1a);
				g.DrawLine(blackPen, (int)x3a,
					(int)y3a,
					(int)x1a,
					(int)y1a);
				g.DrawLine(blackPen, (int)x2a,
					(int)y2a,
					(int)x4a,
					(int)y4a);
				g.DrawLine(blackPen, (int)x3a,
					(int)y3a,
					(int)x4a,
					(int)y4a);
				#endregion
			}

			// The work area is drawn last, on top of the points and the arrow.
			Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);
		}


		#region " 单点测量 "

		/// <summary>
		/// Toggles automatic recording. On start, the dialog sets AutoMode and AutoRecordPace.
		/// Modes 0 and 1 hook AutoRecord to every new position, and mode 2 uses the timer. A dialog
		/// result other than OK leaves recording off. The stop branch reads AutoMode again, so it
		/// undoes the right mechanism only while AutoMode still holds the value used at start.
		/// </summary>
		private void buttonAuto_Click(object sender, EventArgs e)
		{
			if (!isautorecording)
			{
				Cursor.Current = Cursors.WaitCursor;
				frmAutoRecord dlg = new frmAutoRecord();
				Cursor.Current = Cursors.Default;
				dlg.Boss = this;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					btAuto.ButtonBackground = ElviTor.Properties.Resources.auto_stop;
					isautorecording = true;
					switch (Document.SurveySet.AutoMode)
					{
						case 0:
							Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
							break;
						case 1:
							Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
							break;
						case 2:
							// The pace is scaled to milliseconds before truncation, so 2.5 gives
							// 2500 ms. The designer's 1000 ms is always replaced here.
							timerAutoRecord.Interval = (int)(Document.SurveySet.AutoRecordPace * 1000);
							timerAutoRecord.Enabled = true;
							break;
						default:
							break;
					}
				}
			}
			else
			{

				switch (Document.SurveySet.AutoMode)
				{
					case 0:
					case 1:
						Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
						break;
					case 2:
						timerAutoRecord.Enabled = false;
						break;
					default:
						break;
				}
				btAuto.ButtonBackground = ElviTor.Properties.Resources.auto_record;
				isautorecording = false;
			}
		}

		/// <summary>
		/// Hosts the indirect-measurement control in a modal frame and disposes the frame when the
		/// dialog closes.
		/// </summary>
		private void btIndirect_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ctlIndirect con = new ctlIndirect();
			frmFrame frm = new frmFrame(con);
			frm.Caption = ElviTor.Properties.Resources.Txt_Indirect;
			Cursor.Current = Cursors.Default;
			frm.Boss = this;
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Averaged recording requires a connected or demo receiver. A larger PositionType code
		/// counts as worse than SolutionTolerance; for example, code 4 against a tolerance of 2
		/// triggers the confirmation, whose default button is Cancel.
		/// </summary>
		private void btAverage_Click(object sender, EventArgs e)
		{
			if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
			{
				MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
				return;
			}

			DialogResult res = frmAverage.Instance.ShowDialog(this);
			if (res == System.Windows.Forms.DialogResult.OK)
			{
				if ((int)frmAverage.Instance.PositionType > (int)Document.SurveySet.SolutionTolerance)
				{
					DialogResult dr = MessageBox.Show(ElviTor.Properties.Resources.Msg_SolutionQualityConfirm, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (dr == System.Windows.Forms.DialogResult.Cancel)
					{
						return;
					}
				}
				// The point is built from the averaging results, with DiffAge set to 0. It is
				// stored only if the editor returns OK, and the name box then shows the stored
				// name.
				StorePoint item = new StorePoint();
				item.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
				item.Blh84 = frmAverage.Instance.AverageBLH;
				item.Xyh = frmAverage.Instance.AverageXYH;
				item.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
				item.StoreTime[0] = frmAverage.Instance.DtBegin.ToString("yyyy-MM-dd HH:mm:ss");
				item.StoreTime[1] = frmAverage.Instance.DtEnd.ToString("yyyy-MM-dd HH:mm:ss");
				item.Xrms = frmAverage.Instance.DeltaX;
				item.Yrms = frmAverage.Instance.DeltaY;
				item.Hrms = frmAverage.Instance.DeltaH;
				item.Solution = (int)frmAverage.Instance.PositionType;
				item.AverageTimes = frmAverage.Instance.AverageTime;
				// The description is either the current road station or the preset point
				// description, chosen by the same switch as in btRecord_Click.
				if (Document.SurveySet.IsUseCurrentMileAsPointStation)
				{
					item.Description = Document.SurveySet.RoadStakePtSamplingStation.ToString();
				}
				else
				{
					item.Description = Document.SurveySet.PointDescription;
				}
				item.DiffAge = 0;
				item.Pdop = Document.GpsMsg.Pdop.Data;
				item.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
				item.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
				DialogResult rsl = frmStorePointEditor.Instance.ShowDialog(item, this);
				if (rsl != DialogResult.OK) return;

				Document.ProjectData.ListStore.Add(item);
				Document.ProjectData.ListStore.AppendFile(item);
				mapCE1.BeginDraw();
				tbPointName.Text = item.PointName;
			}
		}

		/// <summary>
		/// Single-epoch recording checks Status against NONE instead of IsConnected, and a fix
		/// outside tolerance needs confirmation before anything is stored.
		/// </summary>
		private void btRecord_Click(object sender, EventArgs e)
		{
			if (Document.Gps.Status == DallaRia.ConnectStatus.NONE)
			{
				MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
				return;
			}
			if (!IsToleranceChecked())
			{
				DialogResult res = MessageBox.Show(ElviTor.Properties.Resources.Msg_SolutionQualityConfirm, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (res == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}
			}
			// The button stays disabled and live updates stay muted while the editor is open, so
			// repeated Space or Enter presses cannot start a second record. Both are restored
			// before the result is checked, so Cancel restores them too.
			btRecord.Enabled = false;
			this.IsWorking = false;
			GpsPoint m = Document.GpsMsg.Position.Data;
			StorePoint item = new StorePoint();
			item.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
			item.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
			// The Regulate offsets are removed first, and the antenna height comes off the
			// ellipsoidal height before conversion. For example, H 50.000, Dh 0.020 and an antenna
			// of 1.800 give 48.180. The truckpt offsets are then subtracted from the grid result.
			item.Blh84.B = m.Blh84.B - Document.ProjectData.Regulate.Db;
			item.Blh84.L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
			item.Blh84.H = m.Blh84.H - Document.ProjectData.Regulate.Dh - item.AntHeight;
			Document.BLH2XYh(item.Blh84, ref item.Xyh);
			item.Xyh.x = item.Xyh.x - Document.ProjectData.truckpt.Dx;
			item.Xyh.y = item.Xyh.y - Document.ProjectData.truckpt.Dy;
			item.Xyh.h = item.Xyh.h - Document.ProjectData.truckpt.Dh;
			// A single epoch gives the same begin and end time, and AverageTimes is 1.
			item.StoreTime[0] = item.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss");
			item.Xrms = m.XRms;
			item.Yrms = m.YRms;
			item.Hrms = m.HRms;
			item.Solution = (int)m.PositionType;
			item.AverageTimes = 1;
			if (Document.SurveySet.IsUseCurrentMileAsPointStation)
			{
				item.Description = Document.SurveySet.RoadStakePtSamplingStation.ToString();
			}
			else
			{
				item.Description = Document.SurveySet.PointDescription;
			}
			item.DiffAge = m.log;
			item.Pdop = Document.GpsMsg.Pdop.Data;
			item.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
			item.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
			// Stamping the message time makes AutoRecord and the timer skip this same message,
			// because they compare PassMiliSecond with this value.
			Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
			DialogResult rsl = frmStorePointEditor.Instance.ShowDialog(item, this);
			btRecord.Enabled = true;
			this.IsWorking = true;
			if (rsl != DialogResult.OK) return;
			Document.ProjectData.ListStore.Add(item);
			Document.ProjectData.ListStore.AppendFile(item);
			mapCE1.BeginDraw();
			tbPointName.Text = item.PointName;
		}

		#endregion
		#region " 常规设置 "

		private void btStorePointsLib_Click(object sender, EventArgs e)
		{
			PointsLibLauncher.OpenStorePointsLib(this);
		}

		/// <summary>
		/// After the configuration dialog, the JD drawing flag is copied only to alignments that
		/// have sections, and the toggles follow BLHorXYH. InitiaNEZ reloads the prefixes because
		/// IsShowXYH may have changed, then the labels are refreshed and the map is redrawn.
		/// </summary>
		private void btCfg_Click(object sender, EventArgs e)
		{
			this.IsWorking = false;
			frmConfig.Instance.ShowDialog(this);
			if (Document.SurveySet.RoadAlignment.Sections != null)
			{
				Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
			}
			if (Document.SurveySet.StakingSection.Sections != null)
			{
				Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
			}
			btnBLH.Checked = Document.SurveySet.BLHorXYH == BLHorXYHSelect.BLH;
			btnXYH.Checked = Document.SurveySet.BLHorXYH == BLHorXYHSelect.XYH;
			this.IsWorking = true;
			InitiaNEZ();
			UpdatePostionInfo(new GpsPoint());
			mapCE1.BeginDraw();
		}
		#endregion
		#region " 视图工具 "
		/// <summary>
		/// After zooming, AutoAdjustView recentres on the receiver, but only if auto focus is on
		/// and the position fell outside the new view.
		/// </summary>
		private void btZoomin_Click(object sender, EventArgs e)
		{
			mapCE1.ZoomIn();
			this.AutoAdjustView(mapCE1.PosConvertor);
		}

		private void btZoomout_Click(object sender, EventArgs e)
		{
			mapCE1.ZoomOut();
			this.AutoAdjustView(mapCE1.PosConvertor);
		}

		/// <summary>
		/// Centres the map on the current grid position, using the same correction chain as
		/// recording: Regulate, then antenna height, BLH2XYh, then truckpt.
		/// </summary>
		private void btFocusCurrent_Click(object sender, EventArgs e)
		{
			if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
			{
				MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
				return;
			}
			GpsPoint tmp = Document.GpsMsg.Position.Data;
			double B = tmp.Blh84.B - Document.ProjectData.Regulate.Db;
			double L = tmp.Blh84.L - Document.ProjectData.Regulate.Dl;
			double H = tmp.Blh84.H - Document.ProjectData.Regulate.Dh;
			H -= Document.EnvironmentSet.AntCurrent.AntH;
			double X = 0, Y = 0, h = 0;
			Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
			X -= Document.ProjectData.truckpt.Dx;
			Y -= Document.ProjectData.truckpt.Dy;
			h -= Document.ProjectData.truckpt.Dh;
			this.mapCE1.PosConvertor.CenterX = X;
			this.mapCE1.PosConvertor.CenterY = Y;
			mapCE1.BeginDraw();
		}
		#endregion
		#region " 手动记录 "
		#region 自动记录
		/// <summary>
		/// Available when auto-record mode "Time" is selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timerAutoRecord_Tick(object sender, EventArgs e)
		{
			// Each tick stores at most one point, after passing the same three guards as
			// AutoRecord: a live receiver, a message not yet recorded (its PassMiliSecond differs
			// from the last stamp), and tolerance. There is no distance check in timer mode.
			if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
			{
				return;
			}

			if (Document.GpsMsg.Position.PassMiliSecond == Document.SurveySet.RecordMsgPassedMillSeconds)
			{
				return;
			}
			if (!IsToleranceChecked())
			{
				return;
			}

			double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
			double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
			double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
			H -= Document.EnvironmentSet.AntCurrent.AntH;
			QUADATIA.GpsPositionType sl = Document.GpsMsg.Position.Data.PositionType;
			double rmsx = Document.GpsMsg.Position.Data.XRms;
			double rmsy = Document.GpsMsg.Position.Data.YRms;
			double rmsh = Document.GpsMsg.Position.Data.HRms;
			DateTime dt = Document.GpsMsg.Time.Data;
			Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
			double x = 0, y = 0, h = 0;
			Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
			x -= Document.ProjectData.truckpt.Dx;
			y -= Document.ProjectData.truckpt.Dy;
			h -= Document.ProjectData.truckpt.Dh;
			// PointID is incremented before naming. For example, with PointID 7 the stored point
			// gets family+"8", and the name box shows that same name.
			Document.SurveySet.PointID++;
			StorePoint item = new StorePoint();
			item.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
			item.Description = Document.SurveySet.PointDescription;
			item.Blh84.B = B;
			item.Blh84.L = L;
			item.Blh84.H = H;
			item.Xyh.x = x;
			item.Xyh.y = y;
			item.Xyh.h = h;
			item.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
			item.Solution = (int)sl;
			item.Hrms = rmsh;
			item.Xrms = rmsx;
			item.Yrms = rmsy;
			item.StoreTime[0] = dt.ToString("yyyy-MM-dd HH:mm:ss");
			item.StoreTime[1] = dt.ToString("yyyy-MM-dd HH:mm:ss");
			item.Pdop = Document.GpsMsg.Pdop.Data;
			item.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
			item.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
			item.DiffAge = Document.GpsMsg.Position.Data.log;
			Document.ProjectData.ListStore.Add(item);
			Document.ProjectData.ListStore.AppendFile(item);
			// The Windows Forms timer ticks on the UI thread, so the text box is set directly
			// here, while AutoRecord goes through ShowPointName.
			if (Document.ProjectData.ListStore.Count > 0)
			{
				tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
			}
		}
		#endregion
		#region 记点
		/// <summary>
		/// Reads the shared Document.GpsMsg.Position.Data rather than its argument, and stamps the
		/// message time before the distance gate, so a message rejected by the gate also counts as
		/// seen.
		/// </summary>
		private void AutoRecord(GpsPoint m)
		{
			if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
			{
				return;
			}
			if (Document.GpsMsg.Position.PassMiliSecond == Document.SurveySet.RecordMsgPassedMillSeconds)
			{
				return;
			}
			if (!IsToleranceChecked())
			{
				return;
			}
			double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
			double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
			double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
			H -= Document.EnvironmentSet.AntCurrent.AntH;
			QUADATIA.GpsPositionType sl = Document.GpsMsg.Position.Data.PositionType;
			double rmsx = Document.GpsMsg.Position.Data.XRms;
			double rmsy = Document.GpsMsg.Position.Data.YRms;
			double rmsh = Document.GpsMsg.Position.Data.HRms;
			DateTime dt = Document.GpsMsg.Time.Data;
			Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
			double x = 0, y = 0, h = 0;
			Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
			x -= Document.ProjectData.truckpt.Dx;
			y -= Document.ProjectData.truckpt.Dy;
			h -= Document.ProjectData.truckpt.Dh;
			double x_l, y_l, h_l;

			// Gates by distance from the last point in ListStore, which may also be a manual
			// record. Mode 0 measures in the plane and mode 1 in 3D. For example, with the last
			// point at (100,200,10) and the fix at (103,204,10), the planar distance is 5. A pace
			// of 5 stores the point because 5<5 is false, and a pace of 6 skips it. In mode 1 with
			// h=22, the distance is √(9+16+144)=13. An empty list stores the first fix without the
			// gate.
			double mx = 0;
			if (Document.ProjectData.ListStore.Count > 0)
			{
				switch (Document.SurveySet.AutoMode)
				{
					case 0:
						x_l = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.x;
						y_l = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.y;
						mx = System.Math.Sqrt((x - x_l) * (x - x_l) + (y - y_l) * (y - y_l));
						if (mx < Document.SurveySet.AutoRecordPace) return;
						break;
					case 1:
						x_l = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.x;
						y_l = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.y;
						h_l = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.h;
						mx = System.Math.Sqrt(((x - x_l) * (x - x_l)) + ((y - y_l) * (y - y_l)) + ((h - h_l) * (h - h_l)));
						if (mx < Document.SurveySet.AutoRecordPace) return;
						break;
					default:
						break;
				}
			}
			Document.SurveySet.PointID++;
			StorePoint item = new StorePoint();
			item.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
			item.Description = Document.SurveySet.PointDescription;
			item.Blh84.B = B;
			item.Blh84.L = L;
			item.Blh84.H = H;
			item.Xyh.x = x;
			item.Xyh.y = y;
			item.Xyh.h = h;
			item.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
			item.Solution = (int)sl;
			item.Hrms = rmsh;
			item.Xrms = rmsx;
			item.Yrms = rmsy;
			item.Pdop = Document.GpsMsg.Pdop.Data;
			item.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
			item.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
			item.DiffAge = Document.GpsMsg.Position.Data.log;
			item.StoreTime[0] = dt.ToString("yyyy-MM-dd HH:mm:ss");
			item.StoreTime[1] = dt.ToString("yyyy-MM-dd HH:mm:ss");
			Document.ProjectData.ListStore.Add(item);
			Document.ProjectData.ListStore.AppendFile(item);
			ShowPointName();
		}
		#endregion

		/// <summary>
		/// create invoker, make main thread to display the point name
		/// </summary>
		private void ShowPointName()
		{
			EventHandler action;
			action = delegate
			{
				tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
			};
			try
			{
				this.Invoke(action);
			}
			catch { }

		}
		#endregion
		#region " 位置信息 "
		/// <summary>
		/// Handles every new fix. IsWorking is checked before marshalling, and all field and label
		/// changes run inside Invoke, so X, Y and h change on the same thread that runs Draw.
		/// Initialize and btCfg_Click pass an empty GpsPoint only to repaint the labels.
		/// </summary>
		internal void UpdatePostionInfo(GpsPoint m)
		{
			if (!IsWorking) return;
			EventHandler action;
			action = delegate
			{
				B = m.Blh84.B - Document.ProjectData.Regulate.Db;
				L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
				H = m.Blh84.H - Document.ProjectData.Regulate.Dh;
				H -= Document.EnvironmentSet.AntCurrent.AntH;
				Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
				X -= Document.ProjectData.truckpt.Dx;
				Y -= Document.ProjectData.truckpt.Dy;
				h -= Document.ProjectData.truckpt.Dh;
				// The view is recentred with the freshly converted X and Y before the labels
				// change.
				AutoAdjustView(mapCE1.PosConvertor, X, Y);
				// Without a receiver, BLH mode shows "??" and XYH mode shows only the prefixes.
				if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
				{
					if (Document.SurveySet.BLHorXYH == BLHorXYHSelect.BLH)
					{
						lbPostionX.Text = "B:??";
						lbPostionY.Text = "L:??";
						lbPostionH.Text = "H:??";
					}
					else
					{
						lbPostionX.Text = NorX;
						lbPostionY.Text = EorY;
						lbPostionH.Text = ZorH;
					}
				}
				else
				{
					if (Document.SurveySet.BLHorXYH == BLHorXYHSelect.BLH)
					{
						lbPostionX.Text = "B:" + QUADATIA.Data.Dms.ToString(B, Dms.StringType.DS, true, true);
						lbPostionY.Text = "L:" + QUADATIA.Data.Dms.ToString(L, Dms.StringType.DS, true, false);
						lbPostionH.Text = "H:" + H.ToString("F3");
					}
					else
					{
						lbPostionX.Text = NorX + X.ToString("F3");
						lbPostionY.Text = EorY + Y.ToString("F3");
						lbPostionH.Text = ZorH + h.ToString("F3");
					}
				}
				// RMS values are shown with three decimals and "m" whatever the connection state.
				lbRMSX.Text = "xs:" + m.XRms.ToString("F3") + "m";
				lbRMSY.Text = "ys:" + m.YRms.ToString("F3") + "m";
				lbRMSH.Text = "Hrms:" + m.HRms.ToString("F3") + "m";
				mapCE1.BeginDraw();
			};
			try
			{
				this.Invoke(action);
			}
			catch { }
		}
		/// <summary>
		/// Fails if the height RMS exceeds the vertical tolerance, if either horizontal RMS exceeds
		/// the horizontal tolerance, or if the solution code is above SolutionTolerance. For
		/// example, XRms 0.03 against HRMSTolerance 0.02 returns false. The non-short-circuit |
		/// evaluates all three comparisons, which has no side effects.
		/// </summary>
		public bool IsToleranceChecked()
		{
			if ((Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance) |
				(Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance) |
				(Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance))
			{
				return false;
			}
			else if ((int)Document.GpsMsg.Position.Data.PositionType > (int)Document.SurveySet.SolutionTolerance)
			{
				return false;
			}
			return true;
		}
		#endregion
		/// <summary>
		/// Bounds are inclusive; for example, px=5 with minx=5 still counts as in view.
		/// </summary>
		public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
		{
			if (px > maxx || px < minx || py < miny || py > maxy)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Only acts when auto focus is on. The view half-extents pair CenterX with ParentHeight
		/// and CenterY with ParentWidth, and the division treats Scale as pixels per survey unit.
		/// For example, a height of 300 px at Scale 10 gives CenterX±15. The map is recentred only
		/// when the position lies outside that box.
		/// </summary>
		public void AutoAdjustView(ScreenPointConvertor convertor)
		{
			if (Document.SurveySet.IsAutoFocusCurrent)
			{
				if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
				{
					return;
				}
				//更新显示
				GpsPoint tmp = Document.GpsMsg.Position.Data;
				double B = tmp.Blh84.B - Document.ProjectData.Regulate.Db;
				double L = tmp.Blh84.L - Document.ProjectData.Regulate.Dl;
				double H = tmp.Blh84.H - Document.ProjectData.Regulate.Dh;
				// This also stamps the message time, so after a zoom the auto recorders skip the
				// current message.
				Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
				double X = 0, Y = 0, h = 0;
				Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
				X -= Document.ProjectData.truckpt.Dx;
				Y -= Document.ProjectData.truckpt.Dy;
				h -= Document.ProjectData.truckpt.Dh;

				double minx, miny, maxx, maxy;
				minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
				miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
				maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
				maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
				if (!IsInView(X, Y, minx, miny, maxx, maxy))
				{
					mapCE1.PosConvertor.CenterX = X;
					mapCE1.PosConvertor.CenterY = Y;
				}
			}
		}


		/// <summary>
		/// 与上面那个方法相比，将显示信息应用XYHmsg从显示单元传递出来而不是重计算，
		/// 重计算会成“重叠文本”问题
		/// </summary>
		public void AutoAdjustView(ScreenPointConvertor convertor, double X, double Y)
		{
			if (Document.SurveySet.IsKeepFocusCurrent)
			{
				mapCE1.PosConvertor.CenterX = X;
				mapCE1.PosConvertor.CenterY = Y;
				return;
			}
			if (Document.SurveySet.IsAutoFocusCurrent)
			{
				double minx, miny, maxx, maxy;
				minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
				miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
				maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
				maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
				if (!IsInView(X, Y, minx, miny, maxx, maxy))
				{
					mapCE1.PosConvertor.CenterX = X;
					mapCE1.PosConvertor.CenterY = Y;
				}
			}

		}

		/// <summary>
		/// Rebuilds the N/E/Z or X/Y/H label prefixes from IsShowXYH and reloads the btnXYH images
		/// from resources.
		/// </summary>
		private void InitiaNEZ()
		{
			NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
			EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
			ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
			btnXYH.ImageDisabled = ((Bitmap)resources.GetObject("btnXYH.ImageDisabled"));
			btnXYH.ImageEnabled = ((Bitmap)resources.GetObject("btnXYH.ImageEnabled"));
		}

		/// <summary>
		/// Builds the union of the extents of the enabled point libraries that have points, the
		/// current position, and the DXF bounds when a DXF is enabled. calc records whether any
		/// source has seeded the box, so the first source replaces the zero start values instead of
		/// being combined with 0 by min/max. For example, control points spanning 100..200 alone
		/// give xmin 100, not 0. If no source contributes, all four bounds stay 0 when passed to
		/// the map.
		/// </summary>
		private void btnAutoSize_Click(object sender, EventArgs e)
		{
			double xmax, xmin, ymax, ymin;
			xmax = ymax = xmin = ymin = 0;
			bool calc = false;
			if (Document.SurveySet.IsPrintStorePtLib && Document.ProjectData.ListStore.Count > 0)
			{
				xmax = Document.ProjectData.ListStore.Xmax;
				xmin = Document.ProjectData.ListStore.Xmin;
				ymax = Document.ProjectData.ListStore.Ymax;
				ymin = Document.ProjectData.ListStore.Ymin;
				calc = true;
			}
			if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListControl.Count > 0)
			{
				if (!calc)
				{
					xmax = Document.ProjectData.ListControl.Xmax;
					xmin = Document.ProjectData.ListControl.Xmin;
					ymax = Document.ProjectData.ListControl.Ymax;
					ymin = Document.ProjectData.ListControl.Ymin;
					calc = true;
				}
				else
				{
					xmax = System.Math.Max(xmax, Document.ProjectData.ListControl.Xmax);
					xmin = System.Math.Min(xmin, Document.ProjectData.ListControl.Xmin);
					ymax = System.Math.Max(ymax, Document.ProjectData.ListControl.Ymax);
					ymin = System.Math.Min(ymin, Document.ProjectData.ListControl.Ymin);
				}
			}
			// The current position is included when the receiver is connected with a non-FIXED
			// solution, or in demo mode.
			if ((Document.EnvironmentSet.Gps.IsConnected && (Document.GpsMsg.Position.Data.PositionType != QUADATIA.GpsPositionType.FIXED)) || Document.EnvironmentSet.Gps.IsDemo)
			{
				XYH tmp = new XYH();
				Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
					Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
					Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref tmp.x, ref tmp.y, ref tmp.h);
				tmp.x -= Document.ProjectData.truckpt.Dx;
				tmp.y -= Document.ProjectData.truckpt.Dy;
				if (!calc)
				{
					xmax = xmin = tmp.x;
					ymax = ymin = tmp.y;
					calc = true;
				}
				else
				{
					xmax = System.Math.Max(xmax, tmp.x);
					xmin = System.Math.Min(xmin, tmp.x);
					ymax = System.Math.Max(ymax, tmp.y);
					ymin = System.Math.Min(ymin, tmp.y);
				}
			}
			if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
			{
				xmin = calc ? System.Math.Min(xmin, Document.SurveySet.dxf.Boundbox.Xmin) : Document.SurveySet.dxf.Boundbox.Xmin;
				xmax = calc ? System.Math.Max(xmax, Document.SurveySet.dxf.Boundbox.Xmax) : Document.SurveySet.dxf.Boundbox.Xmax;
				ymin = calc ? System.Math.Min(ymin, Document.SurveySet.dxf.Boundbox.Ymin) : Document.SurveySet.dxf.Boundbox.Ymin;
				ymax = calc ? System.Math.Max(ymax, Document.SurveySet.dxf.Boundbox.Ymax) : Document.SurveySet.dxf.Boundbox.Ymax;
			}

			mapCE1.AutoAdjustView(xmin, xmax, ymin, ymax);
			mapCE1.BeginDraw();
		}

		/// <summary>
		/// Any sender other than btnBLH selects XYH, the two toggles are kept as complements, and
		/// the choice is saved to SurveySet. In BLH mode the labels format the B, L and H fields
		/// from the last UpdatePostionInfo; XYH mode converts the corrected copy tmp, and the RMS
		/// labels read tmp.
		/// </summary>
		private void btn_ShowTypeSelect(object sender, EventArgs e)
		{
			btnXYH.Checked = (sender != btnBLH);
			btnBLH.Checked = !btnXYH.Checked;
			Document.SurveySet.BLHorXYH = btnBLH.Checked ? BLHorXYHSelect.BLH : BLHorXYHSelect.XYH;
			// Corrections are applied to a copy, so the shared fix that recording reads is left as
			// the receiver gave it.
			GpsPoint tmp = (GpsPoint)Document.GpsMsg.Position.Data.Clone();
			tmp.Blh84.B = tmp.Blh84.B - Document.ProjectData.Regulate.Db;
			tmp.Blh84.L = tmp.Blh84.L - Document.ProjectData.Regulate.Dl;
			tmp.Blh84.H = tmp.Blh84.H - Document.ProjectData.Regulate.Dh;
			tmp.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
			if (!(Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo))
			{
				if (btnBLH.Checked)
				{
					lbPostionX.Text = "B:??";
					lbPostionY.Text = "L:??";
					lbPostionH.Text = "H:??";
				}
				else
				{
					lbPostionX.Text = NorX;
					lbPostionY.Text = EorY;
					lbPostionH.Text = ZorH;
				}
				lbRMSX.Text = "xs:";
				lbRMSY.Text = "ys:";
				lbRMSH.Text = "Hrms:";
			}
			else
			{
				if (btnBLH.Checked)
				{
					lbPostionX.Text = "B:" + QUADATIA.Data.Dms.ToString(B, Dms.StringType.DS, true, true);
					lbPostionY.Text = "L:" + QUADATIA.Data.Dms.ToString(L, Dms.StringType.DS, true, false);
					lbPostionH.Text = "H:" + H.ToString("F3");
				}
				else
				{
					XYH xyh = new XYH();
					Document.BLH2XYh(tmp.Blh84, ref xyh);
					xyh.x = xyh.x - Document.ProjectData.truckpt.Dx;
					xyh.y = xyh.y - Document.ProjectData.truckpt.Dy;
					xyh.h = xyh.h - Document.ProjectData.truckpt.Dh;
					lbPostionX.Text = NorX + xyh.x.ToString("F3");
					lbPostionY.Text = EorY + xyh.y.ToString("F3");
					lbPostionH.Text = ZorH + xyh.h.ToString("F3");
				}
				lbRMSX.Text = "xs:" + tmp.XRms.ToString("F3") + "m";
				lbRMSY.Text = "ys:" + tmp.YRms.ToString("F3") + "m";
				lbRMSH.Text = "Hrms:" + tmp.HRms.ToString("F3") + "m";
			}
		}
		/// <summary>
		/// Attaches UpdatePostionInfo to the position feed; Release removes it.
		/// </summary>
		public void RegGps()
		{
			Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);
		}

		/// <summary>
		/// Paints the DXF background with the shared pen, brush and font, and is skipped while
		/// IsWorking is false.
		/// </summary>
		public void DrawDXF(Graphics g, ScreenPointConvertor convertor)
		{
			if (!IsWorking) return;
			Document.SurveySet.dxf.Draw(g, blackPen, blackBrush, font, convertor);
		}

		/// <summary>
		/// Saves the view and detaches DXF painting before the dialog, with IsDrawBuffer off while
		/// it is open. If a DXF is still enabled afterwards, the view is restored and Draw is
		/// removed and added again after DrawDXF, so the DXF stays underneath. If not, DrawDXF
		/// stays detached and Draw alone remains.
		/// </summary>
		private void btDXF_Click(object sender, EventArgs e)//弹出DXF文件的属性框
		{

			IsWorking = false;
			Document.SurveySet.CurrentX = this.mapCE1.PosConvertor.CenterX;
			Document.SurveySet.CurrentY = this.mapCE1.PosConvertor.CenterY;
			Document.SurveySet.CurrentScaleFactor = this.mapCE1.PosConvertor.Scale;
			Document.SurveySet.CurrentScaleIndex = this.mapCE1.ScaleIndex;

			this.mapCE1.PaintMapCE -= new QUADATIA.Data.DrawObjectHandler(this.DrawDXF);
			Document.SurveySet.dxf.IsDrawBuffer = false;
			frmDXF.Instance.ShowDialog(this);
			if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
			{
				this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
				this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

				this.mapCE1.PaintMapCE -= new QUADATIA.Data.DrawObjectHandler(this.Draw);
				this.mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(this.DrawDXF);
				this.mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(this.Draw);
				this.mapCE1.BeginDraw();
			}
			Document.SurveySet.dxf.IsDrawBuffer = true;
			IsWorking = true;
		}

		/// <summary>
		/// Static averaging opens only with Document.Gps.IsConnected, without the demo-mode check
		/// the other buttons use, and is refused while auto recording is running.
		/// </summary>
		private void btnAVRStatic_Click(object sender, EventArgs e)
		{
			if (Document.Gps.IsConnected)
			{
				if (isautorecording)
				{
					MessageBox.Show(ElviTor.Properties.Resources.TxtAVRStatic_Info);
					return;
				}
				else
				{
					frmAverage2.Instance.ShowDialog(this);
					return;
				}
			}
			MessageBox.Show("Please connect GPS first!");
		}
		#endregion
	}
}
