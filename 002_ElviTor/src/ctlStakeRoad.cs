/*
 * Runs the road stakeout screen: each GPS fix becomes corrected grid coordinates, is projected
 * onto the loaded road alignment, and drives position, quality and distance-to-stake readouts
 * beside a self-painted map. Initialize subscribes UpdatePostionInfo to the GPS feed and Draw,
 * plus the alignment's own Draw, to the map's paint event; Release removes them and writes the map
 * view back to the survey settings. UpdatePostionInfo leaves the latest position, projection
 * station, tangent azimuth and offset in fields that Draw reads on the next paint. IsWorking is
 * cleared during setup and modal dialogs so both callbacks skip their work. Button handlers pick
 * the stake point, store measured points (also appending them to a per-alignment CSV file) and
 * change the map view.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.Data;
using QUADATIA.Win32;
using QUADATIA.UI.Controls;
using CoordinateGeometry;

namespace ElviTor
{
    /// <summary>
    /// Stakeout user control; it registers for GPS updates through IRegGps.RegGps and gets its
    /// setup and teardown from the UserControlEx overrides Initialize and Release.
    /// </summary>
    public class ctlStakeRoad : UserControlEx, IRegGps
    {
        #region 界面设计

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Release runs only on the managed dispose path, so GPS and paint handlers are
            // unhooked and the view is saved before the container's components go away.
            if (disposing && (components != null))
            {
                this.Release();
                components.Dispose();
            }
            // The base class is disposed on both paths, whatever the disposing flag.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Location page labels: RMS values per axis, filled by UpdatePostionInfo.
        /// </summary>
        private System.Windows.Forms.Label lbRMSH;
        private System.Windows.Forms.Label lbRMSX;
        /// <summary>
        /// Location page labels for the current position, shown as latitude/longitude/height or as
        /// grid coordinates depending on BLHorXYH.
        /// </summary>
        private System.Windows.Forms.Label lbPostionH;
        private System.Windows.Forms.Label lbPostionX;
        private System.Windows.Forms.Label lbRMSY;
        private System.Windows.Forms.Label lbPostionY;
        /// <summary>
        /// Navigation page label for the sideways (or east/west) distance to the stake point.
        /// </summary>
        private System.Windows.Forms.Label lbNavDY;
        /// <summary>
        /// Map view; its PosConvertor holds centre, scale and rotation, and its PaintMapCE event
        /// calls Draw and the alignment's Draw.
        /// </summary>
        private MapCE mapCE1;
        /// <summary>
        /// Shows the name given to the next stored point.
        /// </summary>
        private TextBox tbPointName;
        /// <summary>
        /// Navigation page labels for the height difference and for the along-road (or north/south)
        /// distance.
        /// </summary>
        private Label lbNavDH;
        private Label lbNavDX;
        /// <summary>
        /// Stores the current epoch as a point; also bound to Space, D3, F2 and Enter.
        /// </summary>
        private QUADATIAButton btRecord;
        /// <summary>
        /// Opens the averaging dialog; also bound to A and D2.
        /// </summary>
        private QUADATIAButton btAverage;
        private QUADATIAButton btCfg;
        private QUADATIAButton btFocusCurrent;
        private QUADATIAButton btZoomout;
        private QUADATIAButton btZoomin;
        /// <summary>
        /// Opens the road data dialog and, on OK, resets the stake station to the start of the
        /// alignment.
        /// </summary>
        private QUADATIAButton btRoaddata;
        /// <summary>
        /// Its click goes to btNext_Click, which picks the stake point along the road.
        /// </summary>
        private QUADATIAButton btPickPoint;
        /// <summary>
        /// Shows the stake station as text produced by L2K.
        /// </summary>
        private Label lbStakingPtName;
        /// <summary>
        /// Exactly one of the three info panels is visible at a time; the view buttons toggle them
        /// together with their Checked state.
        /// </summary>
        private PanelEx panelNavigation;
        private PanelEx panelLocation;
        private ImageButton btnAutoSize;
        private ImageButton btnLocation;
        private ImageButton btnNavigation;
        private Label lbRMSH2;
        /// <summary>
        /// Shows whether the projection lies on a straight or curved element.
        /// </summary>
        private System.Windows.Forms.Label lblineType;
        private ImageButton btnXYH;
        /// <summary>
        /// Stake point info page: coordinates and point type of the chosen stake point.
        /// </summary>
        private PanelEx panelStakePtInfo;
        private Label label_StakePtX;
        private Label label_StakePtY;
        private Label label_StakePtH;
        private Label label5;
        private Label label_PtType;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStakeRoad));
            this.lbRMSH = new System.Windows.Forms.Label();
            this.lbRMSX = new System.Windows.Forms.Label();
            this.lbPostionH = new System.Windows.Forms.Label();
            this.lbPostionX = new System.Windows.Forms.Label();
            this.lbRMSY = new System.Windows.Forms.Label();
            this.lbPostionY = new System.Windows.Forms.Label();
            this.lbNavDY = new System.Windows.Forms.Label();
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.tbPointName = new System.Windows.Forms.TextBox();
            this.lbNavDH = new System.Windows.Forms.Label();
            this.lbNavDX = new System.Windows.Forms.Label();
            this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRoaddata = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPickPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbStakingPtName = new System.Windows.Forms.Label();
            this.panelNavigation = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lblineType = new System.Windows.Forms.Label();
            this.lbRMSH2 = new System.Windows.Forms.Label();
            this.panelLocation = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
            this.btnLocation = new QUADATIA.UI.Controls.ImageButton();
            this.btnNavigation = new QUADATIA.UI.Controls.ImageButton();
            this.btnXYH = new QUADATIA.UI.Controls.ImageButton();
            this.panelStakePtInfo = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.label_StakePtX = new System.Windows.Forms.Label();
            this.label_StakePtY = new System.Windows.Forms.Label();
            this.label_StakePtH = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_PtType = new System.Windows.Forms.Label();
            this.panelNavigation.SuspendLayout();
            this.panelLocation.SuspendLayout();
            this.panelStakePtInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRMSH
            // 
            resources.ApplyResources(this.lbRMSH, "lbRMSH");
            this.lbRMSH.Name = "lbRMSH";
            // 
            // lbRMSX
            // 
            resources.ApplyResources(this.lbRMSX, "lbRMSX");
            this.lbRMSX.Name = "lbRMSX";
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
            // lbRMSY
            // 
            resources.ApplyResources(this.lbRMSY, "lbRMSY");
            this.lbRMSY.Name = "lbRMSY";
            // 
            // lbPostionY
            // 
            resources.ApplyResources(this.lbPostionY, "lbPostionY");
            this.lbPostionY.Name = "lbPostionY";
            // 
            // lbNavDY
            // 
            resources.ApplyResources(this.lbNavDY, "lbNavDY");
            this.lbNavDY.Name = "lbNavDY";
            // 
            // mapCE1
            // 
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 28;
            // 
            // tbPointName
            // 
            resources.ApplyResources(this.tbPointName, "tbPointName");
            this.tbPointName.Name = "tbPointName";
            // 
            // lbNavDH
            // 
            resources.ApplyResources(this.lbNavDH, "lbNavDH");
            this.lbNavDH.Name = "lbNavDH";
            // 
            // lbNavDX
            // 
            resources.ApplyResources(this.lbNavDX, "lbNavDX");
            this.lbNavDX.Name = "lbNavDX";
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
            resources.ApplyResources(this.btRecord, "btRecord");
            this.btRecord.ForeColor = System.Drawing.Color.Black;
            this.btRecord.Name = "btRecord";
            this.btRecord.Tag = "";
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
            resources.ApplyResources(this.btAverage, "btAverage");
            this.btAverage.ForeColor = System.Drawing.Color.Black;
            this.btAverage.Name = "btAverage";
            this.btAverage.Tag = "";
            this.btAverage.Click += new System.EventHandler(this.btAverage_Click);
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
            resources.ApplyResources(this.btCfg, "btCfg");
            this.btCfg.ForeColor = System.Drawing.Color.Black;
            this.btCfg.Name = "btCfg";
            this.btCfg.Tag = "";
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
            resources.ApplyResources(this.btFocusCurrent, "btFocusCurrent");
            this.btFocusCurrent.ForeColor = System.Drawing.Color.Black;
            this.btFocusCurrent.Name = "btFocusCurrent";
            this.btFocusCurrent.Tag = "";
            this.btFocusCurrent.Click += new System.EventHandler(this.btFocusCurrent_Click);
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
            this.btZoomout.Tag = "";
            this.btZoomout.Click += new System.EventHandler(this.btZoomout_Click);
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
            this.btZoomin.Tag = "";
            this.btZoomin.Click += new System.EventHandler(this.btZoomin_Click);
            // 
            // btRoaddata
            // 
            this.btRoaddata.AsSwitch = false;
            this.btRoaddata.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btRoaddata.ButtonBackground")));
            this.btRoaddata.ButtonBorder = true;
            this.btRoaddata.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btRoaddata.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btRoaddata.ButtonBorderWidth = 1;
            this.btRoaddata.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btRoaddata.ButtonTransparanceBackground = false;
            this.btRoaddata.Checked = false;
            this.btRoaddata.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btRoaddata.FlatApperance = false;
            resources.ApplyResources(this.btRoaddata, "btRoaddata");
            this.btRoaddata.ForeColor = System.Drawing.Color.Black;
            this.btRoaddata.Name = "btRoaddata";
            this.btRoaddata.Tag = "";
            this.btRoaddata.Click += new System.EventHandler(this.btRoaddata_Click);
            // 
            // btPickPoint
            // 
            this.btPickPoint.AsSwitch = false;
            this.btPickPoint.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPickPoint.ButtonBackground")));
            this.btPickPoint.ButtonBorder = true;
            this.btPickPoint.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btPickPoint.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPickPoint.ButtonBorderWidth = 1;
            this.btPickPoint.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPickPoint.ButtonTransparanceBackground = false;
            this.btPickPoint.Checked = false;
            this.btPickPoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPickPoint.FlatApperance = false;
            resources.ApplyResources(this.btPickPoint, "btPickPoint");
            this.btPickPoint.ForeColor = System.Drawing.Color.Black;
            this.btPickPoint.Name = "btPickPoint";
            this.btPickPoint.Tag = "";
            this.btPickPoint.Click += new System.EventHandler(this.btNext_Click);
            // 
            // lbStakingPtName
            // 
            resources.ApplyResources(this.lbStakingPtName, "lbStakingPtName");
            this.lbStakingPtName.Name = "lbStakingPtName";
            // 
            // panelNavigation
            // 
            this.panelNavigation.BoardColor = System.Drawing.Color.Black;
            this.panelNavigation.BoardLine = true;
            this.panelNavigation.Controls.Add(this.lblineType);
            this.panelNavigation.Controls.Add(this.lbRMSH2);
            this.panelNavigation.Controls.Add(this.lbStakingPtName);
            this.panelNavigation.Controls.Add(this.lbNavDX);
            this.panelNavigation.Controls.Add(this.lbNavDH);
            this.panelNavigation.Controls.Add(this.lbNavDY);
            resources.ApplyResources(this.panelNavigation, "panelNavigation");
            this.panelNavigation.Name = "panelNavigation";
            // 
            // lblineType
            // 
            resources.ApplyResources(this.lblineType, "lblineType");
            this.lblineType.Name = "lblineType";
            // 
            // lbRMSH2
            // 
            resources.ApplyResources(this.lbRMSH2, "lbRMSH2");
            this.lbRMSH2.ForeColor = System.Drawing.Color.Black;
            this.lbRMSH2.Name = "lbRMSH2";
            // 
            // panelLocation
            // 
            this.panelLocation.BoardColor = System.Drawing.Color.Black;
            this.panelLocation.BoardLine = true;
            this.panelLocation.Controls.Add(this.lbPostionX);
            this.panelLocation.Controls.Add(this.lbPostionY);
            this.panelLocation.Controls.Add(this.lbRMSY);
            this.panelLocation.Controls.Add(this.lbPostionH);
            this.panelLocation.Controls.Add(this.lbRMSX);
            this.panelLocation.Controls.Add(this.lbRMSH);
            resources.ApplyResources(this.panelLocation, "panelLocation");
            this.panelLocation.Name = "panelLocation";
            // 
            // btnAutoSize
            // 
            this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
            this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Picture;
            this.btnAutoSize.ChangeCheckWhenClick = true;
            this.btnAutoSize.Checked = false;
            this.btnAutoSize.DrawFocusLine = true;
            resources.ApplyResources(this.btnAutoSize, "btnAutoSize");
            this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnAutoSize.ImageDisabled = null;
            this.btnAutoSize.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageEnabled")));
            this.btnAutoSize.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAutoSize.IsCheckButton = false;
            this.btnAutoSize.MoveText = true;
            this.btnAutoSize.Name = "btnAutoSize";
            this.btnAutoSize.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnAutoSize.Space = 2;
            this.btnAutoSize.Tag = "";
            this.btnAutoSize.TransparenceImage = false;
            this.btnAutoSize.Click += new System.EventHandler(this.btnAutoSize_Click);
            // 
            // btnLocation
            // 
            this.btnLocation.BorderColor = System.Drawing.Color.Black;
            this.btnLocation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLocation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Picture;
            this.btnLocation.ChangeCheckWhenClick = false;
            this.btnLocation.Checked = false;
            this.btnLocation.DrawFocusLine = false;
            resources.ApplyResources(this.btnLocation, "btnLocation");
            this.btnLocation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnLocation.ImageDisabled = null;
            this.btnLocation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLocation.ImageEnabled")));
            this.btnLocation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLocation.IsCheckButton = true;
            this.btnLocation.MoveText = true;
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLocation.Space = 2;
            this.btnLocation.Tag = "";
            this.btnLocation.TransparenceImage = false;
            this.btnLocation.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // btnNavigation
            // 
            this.btnNavigation.BorderColor = System.Drawing.Color.Black;
            this.btnNavigation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnNavigation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Picture;
            this.btnNavigation.ChangeCheckWhenClick = false;
            this.btnNavigation.Checked = false;
            this.btnNavigation.DrawFocusLine = false;
            resources.ApplyResources(this.btnNavigation, "btnNavigation");
            this.btnNavigation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnNavigation.ImageDisabled = null;
            this.btnNavigation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnNavigation.ImageEnabled")));
            this.btnNavigation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNavigation.IsCheckButton = true;
            this.btnNavigation.MoveText = true;
            this.btnNavigation.Name = "btnNavigation";
            this.btnNavigation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnNavigation.Space = 2;
            this.btnNavigation.Tag = "";
            this.btnNavigation.TransparenceImage = false;
            this.btnNavigation.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // btnXYH
            // 
            this.btnXYH.BorderColor = System.Drawing.Color.Black;
            this.btnXYH.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnXYH.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Picture;
            this.btnXYH.ChangeCheckWhenClick = false;
            this.btnXYH.Checked = false;
            this.btnXYH.DrawFocusLine = false;
            resources.ApplyResources(this.btnXYH, "btnXYH");
            this.btnXYH.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnXYH.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnXYH.ImageDisabled")));
            this.btnXYH.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnXYH.ImageEnabled")));
            this.btnXYH.ImageSize = new System.Drawing.Size(0, 0);
            this.btnXYH.IsCheckButton = true;
            this.btnXYH.MoveText = true;
            this.btnXYH.Name = "btnXYH";
            this.btnXYH.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnXYH.Space = 2;
            this.btnXYH.TransparenceImage = false;
            this.btnXYH.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // panelStakePtInfo
            // 
            this.panelStakePtInfo.BoardColor = System.Drawing.Color.Black;
            this.panelStakePtInfo.BoardLine = true;
            this.panelStakePtInfo.Controls.Add(this.label_StakePtX);
            this.panelStakePtInfo.Controls.Add(this.label_StakePtY);
            this.panelStakePtInfo.Controls.Add(this.label_StakePtH);
            this.panelStakePtInfo.Controls.Add(this.label5);
            this.panelStakePtInfo.Controls.Add(this.label_PtType);
            resources.ApplyResources(this.panelStakePtInfo, "panelStakePtInfo");
            this.panelStakePtInfo.Name = "panelStakePtInfo";
            // 
            // label_StakePtX
            // 
            resources.ApplyResources(this.label_StakePtX, "label_StakePtX");
            this.label_StakePtX.Name = "label_StakePtX";
            // 
            // label_StakePtY
            // 
            resources.ApplyResources(this.label_StakePtY, "label_StakePtY");
            this.label_StakePtY.Name = "label_StakePtY";
            // 
            // label_StakePtH
            // 
            resources.ApplyResources(this.label_StakePtH, "label_StakePtH");
            this.label_StakePtH.Name = "label_StakePtH";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label_PtType
            // 
            resources.ApplyResources(this.label_PtType, "label_PtType");
            this.label_PtType.Name = "label_PtType";
            // 
            // ctlStakeRoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelLocation);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.btnXYH);
            this.Controls.Add(this.btnNavigation);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btnAutoSize);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.btAverage);
            this.Controls.Add(this.btCfg);
            this.Controls.Add(this.btRoaddata);
            this.Controls.Add(this.btFocusCurrent);
            this.Controls.Add(this.btZoomout);
            this.Controls.Add(this.btPickPoint);
            this.Controls.Add(this.btZoomin);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.tbPointName);
            this.Controls.Add(this.panelStakePtInfo);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlStakeRoad";
            this.panelNavigation.ResumeLayout(false);
            this.panelLocation.ResumeLayout(false);
            this.panelStakePtInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        /// <summary>
        /// Builds the designer layout, then a resource manager for ctlStorePoint that InitiaNEZ
        /// uses to reload the btnXYH images.
        /// </summary>
        public ctlStakeRoad()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStorePoint));
        }

        /// <summary>
        /// While false, UpdatePostionInfo and Draw return at once; dialogs and setup clear it so no
        /// half-updated state is painted or overwritten.
        /// </summary>
        public bool IsWorking = true;

        /// <summary>
        /// Latest fix as corrected latitude, longitude and ellipsoidal height (regulation offsets
        /// and antenna height removed), set by UpdatePostionInfo.
        /// </summary>
        private double B;
        private double L;
        private double H;
        /// <summary>
        /// Latest fix in grid coordinates after the truckpt shift; X is paired with the map height
        /// and Y with its width throughout this control.
        /// </summary>
        private double X;
        private double Y;
        private double h;
        /// <summary>
        /// Screen pixel position of X,Y, reused by Draw for the marker.
        /// </summary>
        private int x;
        private int y;
        /// <summary>
        /// Heading from the direction filter, robust or sensitive per settings; refreshed on every
        /// paint.
        /// </summary>
        private double azi;
        /// <summary>
        /// Shared drawing tools created in Initialize; Draw changes blackPen's colour, width and
        /// dash style and sets them back before moving on.
        /// </summary>
        private Pen blackPen;
        private Brush blackBrush;
        private Brush greenBrush;
        private Brush redBrush;
        private Font font;
        /// <summary>
        /// Axis-aligned survey-coordinate box that contains the whole (possibly rotated) viewport,
        /// recomputed at the start of each Draw and used for culling.
        /// </summary>
        private double minx;
        private double miny;
        private double maxx;
        private double maxy;
        /// <summary>
        /// Result of projecting X,Y onto the alignment: station and foot point.
        /// </summary>
        private double ProjectionS;
        private double ProjectionX;
        private double ProjectionY;
        /// <summary>
        /// Alignment azimuth at ProjectionS; drives map rotation in walking-direction mode and the
        /// perpendicular offset.
        /// </summary>
        private double tangentLineAzi;
        /// <summary>
        /// Perpendicular offset from the alignment; written by both UpdatePostionInfo and Draw, and
        /// passed to the CSV export when a point is stored.
        /// </summary>
        private double Dist;
        /// <summary>
        /// Extra distance beyond the alignment reported by Projection; added to the station
        /// difference in the navigation readout.
        /// </summary>
        private double outD;
        /// <summary>
        /// Set by Projection when the point falls outside the alignment's range; Draw then shows
        /// the out-of-range text instead of the station.
        /// </summary>
        private bool IsOutOfRange;
        private System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// Setup order matters: drawing tools and map view first, then paint handlers, then the GPS
        /// subscription, and only then IsWorking and the first readout refresh.
        /// </summary>
        protected override void Initialize()
        {
            // Blocks GPS callbacks and paints until setup has finished.
            IsWorking = false;

            blackPen = new Pen(Color.Black);
            blackBrush = new SolidBrush(Color.Black);
            greenBrush = new SolidBrush(Color.Green);
            redBrush = new SolidBrush(Color.Red);
            font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);

            // Restores the centre, scale and zoom step that Release saved last time.
            mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
            mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

            // Location page is the default; the navigation page replaces it only when the GPS is
            // usable and a stake point is already defined.
            panelNavigation.Visible = btnNavigation.Checked = false;
            panelLocation.Visible = btnLocation.Checked = true;

            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                // Without a connected or demo GPS the alignment is not painted; its handler is
                // removed in case an earlier run left it attached.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                    mapCE1.PaintMapCE -= new DrawObjectHandler(Document.SurveySet.RoadAlignment.Draw);
                else
                {
                    mapCE1.PaintMapCE += new DrawObjectHandler(Document.SurveySet.RoadAlignment.Draw);
                    if(Document.SurveySet.IsStakeRoadDefined)
                    {
                        panelNavigation.Visible = btnNavigation.Checked = true;
                        panelLocation.Visible = btnLocation.Checked = false;
                    }
                }
            }

            // Added after the alignment's handler, so the markers paint on top of the road.
            mapCE1.PaintMapCE += new DrawObjectHandler(this.Draw);

            RegGps();

            // Next point name is the family prefix followed by the current ID, e.g. "P" and 12
            // give "P12".
            tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();

            lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);

            IsWorking = true;

            // NorX, EorY and ZorH must be set before UpdatePostionInfo, which uses them as label
            // prefixes.
            InitiaNEZ();

            // An empty fix refreshes every label right away instead of waiting for the first GPS
            // message.
            UpdatePostionInfo(new QUADATIA.CommunicationLibrary.GpsPoint());
        }

        /// <summary>
        /// Reverses Initialize: drops the GPS and paint subscriptions, then saves the map centre,
        /// scale and zoom step for the next Initialize.
        /// </summary>
        protected override void Release()
        {
            blackPen.Dispose();
            blackBrush.Dispose();
            greenBrush.Dispose();
            font.Dispose();

            // Unhooked first so no GPS update runs against the released tools.
            Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);
            mapCE1.PaintMapCE -= new DrawObjectHandler(Document.SurveySet.RoadAlignment.Draw);
            mapCE1.PaintMapCE -= new DrawObjectHandler(this.Draw);

            Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;
        }


        /// <summary>
        /// Several keys lead to the same handler, e.g. storing a point responds to Space, D3, F2
        /// and Enter; the arrow keys start the navigation display, and D5/D6 switch info pages.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(btAverage, Keys.A, new EventHandler(btAverage_Click), ElviTor.Properties.Resources.TxtDescription_Average);
            base.AddKey(btPickPoint, Keys.Tab | Keys.Control, new EventHandler(btNext_Click), ElviTor.Properties.Resources.TxtDescription_SelectStakePoint);
            base.AddKey(btRecord, Keys.Space, new EventHandler(btRecord_Click), ElviTor.Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(btZoomin, Keys.Up | Keys.Control, new EventHandler(btZoomin_Click), ElviTor.Properties.Resources.TxtDescription_ZoomIn);
            base.AddKey(btZoomout, Keys.Down | Keys.Control, new EventHandler(btZoomout_Click), ElviTor.Properties.Resources.TxtDescription_ZoomOut);
            base.AddKey(btAverage, Keys.D2, new EventHandler(btAverage_Click), ElviTor.Properties.Resources.TxtDescription_Average);
            base.AddKey(btPickPoint, Keys.D1, new EventHandler(btNext_Click), ElviTor.Properties.Resources.TxtDescription_SelectStakePoint);
            base.AddKey(btRecord, Keys.D3, new EventHandler(btRecord_Click), ElviTor.Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(btRecord, Keys.F2, new EventHandler(btRecord_Click), ElviTor.Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(btRecord, Keys.Enter, new EventHandler(btRecord_Click), ElviTor.Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(this, Keys.Left, new EventHandler(Play), "向左键");
            base.AddKey(this, Keys.Right, new EventHandler(Play), "向右键");
            base.AddKey(this, Keys.Up, new EventHandler(Play), "向上键");
            base.AddKey(this, Keys.Down, new EventHandler(Play), "向下键");
            base.AddKey(this.btnLocation, Keys.D5, new EventHandler(btn_Location_Click), "切换到 定位信息页");
            base.AddKey(this.btnNavigation, Keys.D6, new EventHandler(btn_Navigation_Click), "切换到 导航信息页");

        }


        //导航液晶播放
        private void Play(object sender, EventArgs e)
        {
            // Does nothing until a stake point has been picked.
            if(Document.SurveySet.IsStakeRoadDefined)
                Program.Navigate();
        }


        /// <summary>
        /// 重载绘图方法
        /// </summary>
        /// <param name="g"></param>
        /// <param name="convertor"></param>
        public void Draw(System.Drawing.Graphics g, QUADATIA.Data.ScreenPointConvertor convertor)
        {
            // Paints, in order, the point libraries, the position arrow, the projection readouts
            // and dashed lines, the stake target and the work area; any exception ends the paint
            // silently.
            try
            {
                if (!IsWorking)
                    return;

                // Heading is refreshed every paint so the arrow follows the latest direction
                // estimate.
                if (Document.SurveySet.IsRobustAzimuth)
                    azi = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
                else
                    azi = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();


                double xx = 0, yy = 0;
                // Map rotation: a fixed azimuth, or in walking mode the road tangent (falling back
                // to the heading without an alignment), otherwise zero so north stays up.
                if (Document.SurveySet.IsFixAzi)
                {
                    mapCE1.PosConvertor.Rotate = -Document.SurveySet.FixAzi;
                }
                else
                {
                    if (Document.SurveySet.IsWalkingDirection)
                    {
                        if (Document.SurveySet.RoadAlignment.Sections != null)
                            mapCE1.PosConvertor.Rotate = -tangentLineAzi;
                        else
                            mapCE1.PosConvertor.Rotate = -azi;
                    }
                    else
                    {
                        mapCE1.PosConvertor.Rotate = 0;
                    }
                }

                // Auto scaling applies only once a stake point exists, since AutoZoom frames the
                // current point and the stake point together.
                if (Document.SurveySet.IsAutoScale && Document.SurveySet.RoadAlignment.Sections != null && Document.SurveySet.IsStakeRoadDefined)
                {
                    AutoZoom(mapCE1.ScaleIndex);
                }


                // The four screen corners are converted to survey coordinates and their min/max
                // kept, which bounds the view even when it is rotated.
                double minX1 = 0, minY1 = 0;
                double minX2 = 0, minY2 = 0;
                double minX3 = 0, minY3 = 0;
                double minX4 = 0, minY4 = 0;
                convertor.ToSurveyPoint(0, 0, ref minX1, ref minY1);
                convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, 0, ref minX2, ref minY2);
                convertor.ToSurveyPoint(0, (int)mapCE1.PosConvertor.ParentHeight, ref minX3, ref minY3);
                convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, (int)mapCE1.PosConvertor.ParentHeight, ref minX4, ref minY4);
                minx = System.Math.Min(System.Math.Min(minX1, minX2), System.Math.Min(minX3, minX4));
                maxx = System.Math.Max(System.Math.Max(minX1, minX2), System.Math.Max(minX3, minX4));
                miny = System.Math.Min(System.Math.Min(minY1, minY2), System.Math.Min(minY3, minY4));
                maxy = System.Math.Max(System.Math.Max(minY1, minY2), System.Math.Max(minY3, minY4));

                // Each library is drawn only when enabled; without a usable GPS the whole paint
                // stops here, so nothing after it is drawn either.
                if (Document.SurveySet.IsPrintStorePtLib)
                {
                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                        return;
                    Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;
                    Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;
                    Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;
                    Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
                }

                if (Document.SurveySet.IsPrintControlPtLib)
                {
                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                        return;
                    Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
                    Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
                    Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
                }

                if (Document.SurveySet.IsPrintStakePtLib)
                {
                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                        return;
                    Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
                    Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
                    Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
                }

                // Position, projection and stake graphics need a live or demo fix.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                    return;
                
                //绘制当前点
                convertor.ToClientPoint(X, Y, ref x, ref y);
                if (IsInView(X, Y, minx, miny, maxx, maxy))
                {
                    // Small cross at the current position.
                    g.DrawLine(blackPen, x - 2, y, x + 2, y);
                    g.DrawLine(blackPen, x, y - 2, x, y + 2);

                    // Arrow outline in pixels around the origin: tip at (17,0), rear corners at
                    // (-6,±6) and a notch at (-4,0).
                    double x2 = 17; double y2 = 0;
                    double x3 = -6; double y3 = -6;
                    double x4 = -6; double y4 = 6;
                    double x5 = -4; double y5 = 0;
                    double xx2 = 0;
                    // Rotation angle for the arrow: with a fixed map azimuth the heading is taken
                    // relative to it; in walking mode the arrow always points up because the map
                    // itself turns.
                    if (Document.SurveySet.IsFixAzi)
                    {
                        xx2 = azi - System.Math.PI / 2 - Document.SurveySet.FixAzi;
                    }
                    else
                    {
                        if (Document.SurveySet.IsWalkingDirection)
                        {
                            xx2 = -System.Math.PI / 2;
                        }
                        else
                        {
                            xx2 = azi - System.Math.PI / 2;
                        }
                    }

                    // Standard 2D rotation of each vertex, then a shift to the position. With xx2
                    // = -π/2, cos = 0 and sin = -1, so the tip (17,0) becomes (0,-17), 17 pixels
                    // straight up.
                    double s;
                    double cs = System.Math.Cos(xx2); double ss = System.Math.Sin(xx2);
                    s = x2; x2 = s * cs - y2 * ss; y2 = s * ss + y2 * cs;
                    s = x3; x3 = s * cs - y3 * ss; y3 = s * ss + y3 * cs;
                    s = x4; x4 = s * cs - y4 * ss; y4 = s * ss + y4 * cs;
                    s = x5; x5 = s * cs - y5 * ss; y5 = s * ss + y5 * cs;
                    x2 += x; y2 += y; x3 += x; y3 += y;
                    x4 += x; y4 += y; x5 += x; y5 += y;

                    // Two sides to the tip and two back to the notch give the arrowhead shape.
                    g.DrawLine(blackPen, (int)x3, (int)y3, (int)(x2), (int)(y2));
                    g.DrawLine(blackPen, (int)x4, (int)y4, (int)(x2), (int)(y2));
                    g.DrawLine(blackPen, (int)x3, (int)y3, (int)x5, (int)y5);
                    g.DrawLine(blackPen, (int)x4, (int)y4, (int)x5, (int)y5);

                }

                // Projection readouts need projection mode, a loaded alignment and a picked stake
                // point.
                if (Document.SurveySet.IsRoadProjection && Document.SurveySet.RoadAlignment.Sections != null && Document.SurveySet.IsStakeRoadDefined)
                {
                    if (IsOutOfRange)
                    {
                        // Text is placed 40 and 20 scaled pixels above the bottom edge.
                        g.DrawString(Properties.Resources.Out_of_StakeRange, font, redBrush, 0, (int)(mapCE1.PosConvertor.ParentHeight - 40 * Program.scale));
                    }
                    else
                    {
                        g.DrawString(L2K(ProjectionS), font, blackBrush, 0, (int)(mapCE1.PosConvertor.ParentHeight - 40 * Program.scale));
                    }
                    // Offset is recomputed from the foot point and tangent at each paint,
                    // overwriting the value UpdatePostionInfo left.
                    Dist = Geometry.GetPerDistanceByXYAzi(ProjectionX, ProjectionY, tangentLineAzi, X, Y);
                    g.DrawString(ElviTor.Properties.Resources.label_Text_Down + "：" + Dist.ToString("f3"), font, blackBrush, 0, (int)(mapCE1.PosConvertor.ParentHeight - 20 * Program.scale));

                    //绘制投影点坐标
                    if (IsInView(ProjectionX, ProjectionY, minx, miny, maxx, maxy))
                    {
                        convertor.ToClientPoint(ProjectionX, ProjectionY, ref xx, ref yy);
                        g.DrawEllipse(blackPen, (int)xx - 3, (int)yy - 3, 6, 6);
                        g.DrawLine(blackPen, (int)xx, (int)yy - 3, (int)xx, (int)yy + 3);
                        g.DrawLine(blackPen, (int)xx - 3, (int)yy, (int)xx + 3, (int)yy);
                    }

                    //绘制当前点与投影点连线
                    double p1x = 0, p1y = 0, p2x = 0, p2y = 0; int x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                    // The current-to-foot segment is clipped to the visible box; a zero result
                    // means no part of it is on screen.
                    if (PowerLine.GetP1P2(X, Y, ProjectionX, ProjectionY, minx, miny, maxx, maxy, ref p1x, ref p1y, ref p2x, ref p2y) != 0)
                    {
                        convertor.ToClientPoint(p1x, p1y, ref x1, ref y1);
                        convertor.ToClientPoint(p2x, p2y, ref x2, ref y2);
                        // The shared pen is returned to solid right after the dashed line.
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawLine(blackPen, x1, y1, x2, y2);
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                }
                // Stake target: concentric rings when inside the stakeout (red) or reminder
                // (green) tolerance, then the target symbol and a dashed line from the current
                // position.
                if (Document.SurveySet.IsStakeRoadDefined && Document.SurveySet.RoadAlignment.Sections != null)
                {
                    int x_1 = 0;
                    int y_1 = 0;
                    convertor.ToClientPoint(Document.SurveySet.StakingPointRoad.Xyh.x, Document.SurveySet.StakingPointRoad.Xyh.y, ref x_1, ref y_1);
                    //绘制施工点横纵线
                    if (IsInView(Document.SurveySet.StakingPointRoad.Xyh.x, Document.SurveySet.StakingPointRoad.Xyh.y, minx, miny, maxx, maxy))
                    {
                        if (Document.SurveySet.IsStakeoutOk)
                        {
                            blackPen.Color = Color.Red;
                            g.DrawEllipse(blackPen, x_1 - 20, y_1 - 20, 40, 40);
                            g.DrawEllipse(blackPen, x_1 - 30, y_1 - 30, 60, 60);
                            g.DrawEllipse(blackPen, x_1 - 40, y_1 - 40, 80, 80);
                        }
                        else if (Document.SurveySet.IsStakeReminderOn)
                        {
                            blackPen.Color = Color.Green;
                            g.DrawEllipse(blackPen, x_1 - 20, y_1 - 20, 40, 40);
                            g.DrawEllipse(blackPen, x_1 - 30, y_1 - 30, 60, 60);
                            g.DrawEllipse(blackPen, x_1 - 40, y_1 - 40, 80, 80);
                        }
                    }
                    // Colour and width are reset because the rings changed the shared pen.
                    blackPen.Color = Color.Black;
                    blackPen.Width = 1;
                    if (IsInView(Document.SurveySet.StakingPointRoad.Xyh.x, Document.SurveySet.StakingPointRoad.Xyh.y, minx, miny, maxx, maxy))
                    {
                        g.DrawEllipse(blackPen, x_1 - 10, y_1 - 10, 20, 20);
                        g.DrawLine(blackPen, x_1, y_1 - 10, x_1, y_1 + 10);
                        g.DrawLine(blackPen, x_1 - 10, y_1, x_1 + 10, y_1);
                    }
                    double p1x = 0, p1y = 0, p2x = 0, p2y = 0; int x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                    // Same clipping as for the projection line, here between the current position
                    // and the stake point.
                    if (PowerLine.GetP1P2(X, Y, Document.SurveySet.StakingPointRoad.Xyh.x, Document.SurveySet.StakingPointRoad.Xyh.y, minx, miny, maxx, maxy, ref p1x, ref p1y, ref p2x, ref p2y) != 0)
                    {
                        convertor.ToClientPoint(p1x, p1y, ref x1, ref y1);
                        convertor.ToClientPoint(p2x, p2y, ref x2, ref y2);
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawLine(blackPen, x1, y1, x2, y2);
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                }

                // Work area goes on top of everything drawn above.
                Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);

            }
            catch { }
        }

        /// <summary>
        /// Picks the stake point: after the sampling dialog, computes its position from station,
        /// offset, direction and angle, then its height from the profile and cross-section data.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                // Changes are applied only when the dialog closes with OK.
                if (frmStakeSamplePoint.Instance.ShowDialog(this) == DialogResult.OK)
                {
                    Document.SurveySet.IsStakeRoadDefined = frmStakeSamplePoint.Instance.IsStakeDefined;//已经定义了里程桩放样点
                    //得到路基放样点
                    double x = 0, y = 0;
                    // x,y receive the side position; the point's height is left unchanged until
                    // the profile lookup below.
                    Document.SurveySet.RoadAlignment.GetSidePosAtL(Document.SurveySet.RoadStakePtSamplingStation, Document.SurveySet.RoadStakePtSamplingOffset, Document.SurveySet.RoadStakePtSamplingDirection, Document.SurveySet.RoadStakePtSamplingOffAngle, ref x, ref y);
                    Document.SurveySet.StakingPointRoad.Milestone = Document.SurveySet.RoadStakePtSamplingStation;
                    Document.SurveySet.StakingPointRoad.Xyh.x = x;
                    Document.SurveySet.StakingPointRoad.Xyh.y = y;
                    lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);

                    //得到路基放样点高程
                    if (Document.SurveySet.RoadStakePtSamplingOffset == 0)
                    {
                        if (Document.SurveySet.RoadProfile.ProfData != null && Document.SurveySet.RoadProfile.ProfData.Length > 0)
                            Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation, ref Document.SurveySet.StakingPointRoad.Xyh.h);
                    }
                    else
                    {
                        if (Document.SurveySet.RoadProfile.ProfData != null && Document.SurveySet.RoadProfile.ProfData.Length > 0
                            && Document.SurveySet.RoadTransect.LeftData.Length > 0)
                        {
                            Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation, ref Document.SurveySet.StakingPointRoad.Xyh.h);
                            Document.SurveySet.RoadTransect.MileStoneH = Document.SurveySet.StakingPointRoad.Xyh.h.ToString();
                            Document.SurveySet.RoadTransect.GetSideHeighAtD(Document.SurveySet.RoadStakePtSamplingOffset, Document.SurveySet.RoadStakePtSamplingDirection, ref Document.SurveySet.StakingPointRoad.Xyh.h);
                        }
                    }
                    // Labels and redraw follow the new stake point.
                    label_StakePtX.Text = NorX + Document.SurveySet.StakingPointRoad.Xyh.x.ToString("f3");
                    label_StakePtY.Text = EorY + Document.SurveySet.StakingPointRoad.Xyh.y.ToString("f3");
                    label_StakePtH.Text = ZorH + Document.SurveySet.StakingPointRoad.Xyh.h.ToString("f3");
                    label_PtType.Text = "点类型：" + frmStakeSamplePoint.Instance.PtTypeStr;
                    mapCE1.BeginDraw();
                }
            }
            else
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_NoDataInMemory);
        }

        private void btZoomin_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomIn();
        }

        private void btZoomout_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomOut();
        }

        /// <summary>
        /// Pauses updates while the settings dialog is open, then applies the junction-drawing
        /// setting to both alignments and rebuilds the coordinate labels.
        /// </summary>
        private void btCfg_Click(object sender, EventArgs e)
        {
            IsWorking = false;
            frmConfig.Instance.ShowDialog(this);
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }

            if (Document.SurveySet.StakingSection.Sections != null)
            {
                Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }

            IsWorking = true;
            // Prefixes may have changed between N/E/Z and X/Y/H, so they are rebuilt before the
            // labels are refreshed.
            InitiaNEZ();
            UpdatePostionInfo(new QUADATIA.CommunicationLibrary.GpsPoint());

            mapCE1.BeginDraw();
        }

        /// <summary>
        /// Centres the map on the current fix, converted the same way as in UpdatePostionInfo.
        /// </summary>
        private void btFocusCurrent_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            // Regulation offsets are subtracted from latitude, longitude and height, and the
            // antenna height from the height, before converting to grid.
            double _b = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double _l = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double _h = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH;

            double xx = 0;
            double yy = 0;
            double hh = 0;
            Document.BLH2XYh(_b, _l, _h, ref xx, ref yy, ref hh);
            // Then the truckpt shift is removed from the grid result.
            xx -= Document.ProjectData.truckpt.Dx;
            yy -= Document.ProjectData.truckpt.Dy;
            hh -= Document.ProjectData.truckpt.Dh;

            mapCE1.PosConvertor.CenterX = xx;
            mapCE1.PosConvertor.CenterY = yy;

            mapCE1.BeginDraw();
        }

        /// <summary>
        /// Stores one epoch: checks GPS and tolerances, snapshots the fix, builds a StorePoint,
        /// lets the user edit it, then saves it to the store list, its file and the road CSV.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            // Out-of-tolerance fixes need confirmation; the default button is Cancel.
            if (!IsToleranceChecked())
            {
                DialogResult r = System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_SolutionQualityConfirm, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (r == DialogResult.Cancel)
                    return;
            }

            // Button disabled and updates paused while the editor is open; both are restored on
            // every path below.
            btRecord.Enabled = false;
            IsWorking = false;
            // Fix taken once so every field below comes from the same epoch.
            QUADATIA.CommunicationLibrary.GpsPoint p = Document.GpsMsg.Position.Data;

            StorePoint sp = new StorePoint();
            // Name is either the next family name plus ID or the stake station as text.
            if (!Document.SurveySet.IsStationOFstakepointName)
                sp.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            else
                sp.PointName = Document.SurveySet.RoadStakePtSamplingStation.ToString();
            sp.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
            sp.Blh84.B = p.Blh84.B - Document.ProjectData.Regulate.Db;
            sp.Blh84.L = p.Blh84.L - Document.ProjectData.Regulate.Dl;
            sp.Blh84.H = p.Blh84.H - Document.ProjectData.Regulate.Dh - sp.AntHeight;
            Document.BLH2XYh(sp.Blh84, ref sp.Xyh);
            sp.Xyh.x -= Document.ProjectData.truckpt.Dx;
            sp.Xyh.y -= Document.ProjectData.truckpt.Dy;
            sp.Xyh.h -= Document.ProjectData.truckpt.Dh;
            // Single epoch: start and end time are the same.
            sp.StoreTime[0] = sp.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss");
            sp.Xrms = p.XRms;
            sp.Yrms = p.YRms;
            sp.Hrms = p.HRms;
            sp.Solution = (int)p.PositionType;
            sp.AverageTimes = 1;
            // Description is the stake station or the configured description, per settings.
            sp.Description = Document.SurveySet.IsUseCurrentMileAsPointStation ? Document.SurveySet.RoadStakePtSamplingStation.ToString() : Document.SurveySet.PointDescription;
            sp.DiffAge = p.log;
            sp.Pdop = Document.GpsMsg.Pdop.Data;
            sp.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
            sp.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
            // Offset is whatever Dist holds now, last written by UpdatePostionInfo or Draw.
            sp.OffSet = Dist;

            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            DialogResult r1 = frmStorePointEditor.Instance.ShowDialog(sp, this);
            btRecord.Enabled = true;
            // With station names the ID is stepped back, whether or not the editor returned OK.
            if (Document.SurveySet.IsStationOFstakepointName)
                Document.SurveySet.PointID--;
            if (r1 != DialogResult.OK)
            {
                IsWorking = true;
                return;
            }

            IsWorking = true;

            // Kept in memory and appended to its file, then written to the road CSV.
            Document.ProjectData.ListStore.Add(sp);
            Document.ProjectData.ListStore.AppendFile(sp);
            Save_StakeRoad_StorePoint(sp, Dist);

            mapCE1.BeginDraw();

            tbPointName.Text = sp.PointName;
        }
        /// <summary>
        /// 里程桩放样点输出
        /// </summary>
        /// <param name="sp">放样点</param>
        /// <param name="dist">偏移距</param>
        private void Save_StakeRoad_StorePoint(QUADATIA.Data.StorePoint sp, double dist)
        {
            // Appends one row to a CSV named after the alignment file, with one file for each sign
            // of dist; runs only in projection mode with an alignment loaded.
            if (Document.SurveySet.IsRoadProjection && Document.SurveySet.RoadAlignment.Sections != null)
            {
                string filename = Document.SurveySet.RoadAlignmentFilePath;
                // Keeps the file name without its folder ('\\' or '/') and extension.
                filename = System.IO.Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
                if (dist >= 0)
                    filename += "右幅0+原桩号";
                else
                    filename += "左幅0+原桩号";
                filename = Document.GetPath(Document.EnvironmentSet.PointLibraryPath) + filename + ".csv";
                StringBuilder strBld = new StringBuilder();
                // Header written only when the file is new, so appends keep one header.
                if (!System.IO.File.Exists(filename))
                {
                    strBld.Append(GetOutListHead());
                    strBld.Append("\r\n");
                }
                // Row: point text, stake station, centreline x and y at that station, point
                // height, point minus centreline in x and y, then two empty fields.
                strBld.Append(sp.ToString());
                strBld.Append("," + Document.SurveySet.RoadStakePtSamplingStation.ToString("f3"));
                strBld.Append(",");

                // x,y start as the point's own coordinates and are overwritten by the centreline
                // position at the stake station.
                double x = sp.Xyh.x;
                double y = sp.Xyh.y;
                Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadStakePtSamplingStation, ref x, ref y);
                strBld.Append(x.ToString("f4"));
                strBld.Append(",");
                strBld.Append(y.ToString("f4"));

                strBld.Append(",");
                strBld.Append(sp.Xyh.h.ToString("f3"));

                strBld.Append(",");
                strBld.Append((sp.Xyh.x - x).ToString("f4"));

                strBld.Append(",");
                strBld.Append((sp.Xyh.y - y).ToString("f4"));

                strBld.Append(",");
                strBld.Append(",");
                strBld.Append("\r\n");
                // Opened in append mode, so existing rows are kept.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, true);
                sw.Write(strBld.ToString());
                sw.Flush();
                sw.Close();
            }
        }
        /// <summary>
        /// 表头
        /// </summary>
        /// <returns></returns>
        private string GetOutListHead()
        {
            // Names for the first eight columns, ending with a comma.
            return "点名,点类型,编码,点说明,点性质,格网因子,天线类型,配置文件,";
        }

        /// <summary>
        /// Stores an averaged point from the averaging dialog; unlike btRecord, the name is always
        /// the family name plus ID and the offset is not set.
        /// </summary>
        private void btAverage_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                // A solution type whose integer value exceeds the tolerance asks for confirmation,
                // defaulting to Cancel.
                if ((int)frmAverage.Instance.PositionType > (int)Document.SurveySet.SolutionTolerance)
                {
                    DialogResult r = System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_SolutionQualityConfirm, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (r == DialogResult.Cancel)
                        return;
                }

                StorePoint sp = new StorePoint();
                sp.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
                // Position, RMS, times and epoch count all come from the averaging result.
                sp.Blh84 = frmAverage.Instance.AverageBLH;
                sp.Xyh = frmAverage.Instance.AverageXYH;
                sp.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
                sp.StoreTime[0] = frmAverage.Instance.DtBegin.ToString("yyyy-MM-dd HH:mm:ss");
                sp.StoreTime[1] = frmAverage.Instance.DtEnd.ToString("yyyy-MM-dd HH:mm:ss");
                sp.Xrms = frmAverage.Instance.DeltaX;
                sp.Yrms = frmAverage.Instance.DeltaY;
                sp.Hrms = frmAverage.Instance.DeltaH;
                sp.Solution = (int)frmAverage.Instance.PositionType;
                sp.AverageTimes = frmAverage.Instance.AverageTime;
                if (Document.SurveySet.IsUseCurrentMileAsPointStation)
                    sp.Description = Document.SurveySet.RoadStakePtSamplingStation.ToString();
                else
                    sp.Description = Document.SurveySet.PointDescription;
                sp.DiffAge = 0;
                sp.Pdop = Document.GpsMsg.Pdop.Data;
                sp.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
                sp.SvsShared = Document.GpsMsg.Position.Data.SharedNum;

                if (frmStorePointEditor.Instance.ShowDialog(sp, this) != DialogResult.OK)
                    return;

                Document.ProjectData.ListStore.Add(sp);
                Document.ProjectData.ListStore.AppendFile(sp);
                // The road CSV side follows the current Dist.
                Save_StakeRoad_StorePoint(sp, Dist);

                mapCE1.BeginDraw();

                tbPointName.Text = sp.PointName;
            }
        }


        /// <summary>
        /// GPS callback: converts the fix, updates the view, labels, projection and navigation,
        /// sets the stakeout flags and plays alerts; the work runs on the control's thread through
        /// Invoke and any exception is swallowed.
        /// </summary>
        private void UpdatePostionInfo(QUADATIA.CommunicationLibrary.GpsPoint m)
        {
            if (!IsWorking)
                return;

            try
            {
                Invoke(new EventHandler(delegate
                {
                    //用于保存当前的位置信息
                    B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                    L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                    H = m.Blh84.H - Document.ProjectData.Regulate.Dh;
                    // Antenna height is removed so the height refers to the ground point.
                    H = H - Document.EnvironmentSet.AntCurrent.AntH;
                    Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
                    // truckpt shift is removed after conversion, as everywhere in this control.
                    X -= Document.ProjectData.truckpt.Dx;
                    Y -= Document.ProjectData.truckpt.Dy;
                    h -= Document.ProjectData.truckpt.Dh;

                    // Recentres according to the focus settings before the labels are written.
                    AutoAdjustView(mapCE1.PosConvertor, X, Y);

                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                    {
                        // BLHorXYH 0 shows latitude/longitude; other values show grid coordinates.
                        if (Document.SurveySet.BLHorXYH == 0)
                        {
                            lbPostionX.Text = "纬 度：-";
                            lbPostionY.Text = "经 度：-";
                            lbPostionH.Text = "高 程：-";
                        }
                        else
                        {
                            lbPostionX.Text = NorX;
                            lbPostionY.Text = EorY;
                            lbPostionH.Text = ZorH;
                        }
                        lbRMSX.Text = "X方向：-";
                        lbRMSY.Text = "Y方向：-";
                        lbRMSH.Text = "高程方向：-";
                        lbRMSH2.Text = "高程方向：-";
                        lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                        lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                        lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                        lblineType.Text = ""; //clear
                        lbStakingPtName.Text = ""; //clear
                    }
                    else
                    {
                        if (Document.SurveySet.BLHorXYH == 0)
                        {
                            // Latitude and longitude are formatted as degrees-minutes-seconds; the
                            // last argument differs for latitude and longitude.
                            lbPostionX.Text = "纬 度：" + Dms.ToString(B, Dms.StringType.Standard, true, true);
                            lbPostionY.Text = "经 度：" + Dms.ToString(L, Dms.StringType.Standard, true, false);
                            lbPostionH.Text = "高 程：" + H.ToString("f5");
                        }
                        else
                        {
                            lbPostionX.Text = NorX + X.ToString("f5");
                            lbPostionY.Text = EorY + Y.ToString("f5");
                            lbPostionH.Text = ZorH + h.ToString("f5");
                        }
                        lbRMSX.Text = "X方向：" + m.XRms.ToString("f5");
                        lbRMSY.Text = "Y方向：" + m.YRms.ToString("f5");
                        lbRMSH.Text = "高程方向：" + m.HRms.ToString("f5");
                        lbRMSH2.Text = "高程方向：" + m.HRms.ToString("f5");

                        bool _end = false;
                        if (Document.SurveySet.RoadAlignment.Sections != null)
                        {
                            // Returns the station, foot point, overrun distance, straight-or-curve
                            // flag and out-of-range flag for the current position.
                            Document.SurveySet.RoadAlignment.Projection(X, Y, Document.SurveySet.RoadProjectionGoal, ref ProjectionS, ref ProjectionX, ref ProjectionY, ref outD, ref _end, ref IsOutOfRange);

                            // Stored in settings so the stake comparison below and other screens
                            // see it.
                            Document.SurveySet.RoadProjectionStation = ProjectionS;

                            tangentLineAzi = Document.SurveySet.RoadAlignment.GetAziAtL(ProjectionS);

                            lblineType.Text = (_end) ? ElviTor.Properties.Resources.Txt_LineType_Straightline :
                                ElviTor.Properties.Resources.Txt_LineType_Curve;
                        }
                        else
                        {
                            lblineType.Text = ""; //clear
                        }

                        // Signed perpendicular offset from the alignment.
                        if (Document.SurveySet.IsRoadProjection && Document.SurveySet.RoadAlignment.Sections != null)
                        {
                            Dist = Geometry.GetPerDistanceByXYAzi(ProjectionX, ProjectionY, tangentLineAzi, X, Y);
                        }

                        if (Document.SurveySet.IsStakeRoadDefined)
                        {
                            // Road mode: along-road distance is the station difference, sideways
                            // distance is offset minus the stake offset; otherwise plain grid
                            // differences are shown.
                            if (Document.SurveySet.IsRoadProjection && Document.SurveySet.RoadAlignment.Sections != null && !Document.SurveySet.IsStakeStringByNorthEast)
                            {
                                // E.g. projection 1050, stake station 1000 gives difL 50; with
                                // stake offset 2 on direction 1 and offset 3.2, Dist becomes 1.2.
                                double difL = Document.SurveySet.RoadProjectionStation - Document.SurveySet.RoadStakePtSamplingStation;
                                double difD = Document.SurveySet.RoadStakePtSamplingOffset;
                                // Direction -1 puts the stake offset on the other side, so its
                                // sign flips.
                                if (Document.SurveySet.RoadStakePtSamplingDirection == -1)
                                    difD = -1d * difD;
                                Dist -= difD;
                                // Overrun moves difL further from zero on the side it already has.
                                if (difL > 0)
                                    difL += outD;
                                else
                                    difL -= outD;
                                // Sign of the station interval sets which way the road runs; a
                                // negative interval swaps the up/down and left/right labels.
                                if (Document.SurveySet.RoadStakePtSamplingStationInterval >= 0)
                                {
                                    if (difL > 0)
                                    {
                                        lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Down + difL.ToString("f3");
                                        Program.DirtA = DIRECT.BACK;
                                    }
                                    else
                                    {
                                        difL = System.Math.Abs(difL);
                                        lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Up + difL.ToString("f3");
                                        Program.DirtA = DIRECT.AHEAD;
                                    }

                                    // DistX/DistY and DirtA/DirtB feed the navigation display
                                    // started by Play.
                                    Program.DistX = difL;
                                    if (Dist > 0)
                                    {
                                        lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Left + Dist.ToString("f3");
                                        Program.DirtB = DIRECT.LEFT;
                                    }
                                    else
                                    {
                                        // Dist is stored without its sign; the side is carried by
                                        // the label and DirtB.
                                        Dist = System.Math.Abs(Dist);
                                        lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Right + Dist.ToString("f3");
                                        Program.DirtB = DIRECT.RIGHT;
                                    }
                                    Program.DistY = Dist;
                                }
                                else
                                {
                                    if (difL > 0)
                                    {
                                        lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Up + difL.ToString("f3");
                                        Program.DirtA = DIRECT.AHEAD;
                                    }
                                    else
                                    {
                                        difL = System.Math.Abs(difL);
                                        lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Down + difL.ToString("f3");
                                        Program.DirtA = DIRECT.BACK;
                                    }

                                    Program.DistX = difL;
                                    if (Dist > 0)
                                    {
                                        lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Right + Dist.ToString("f3");
                                        Program.DirtB = DIRECT.RIGHT;
                                    }
                                    else
                                    {
                                        Dist = System.Math.Abs(Dist);
                                        lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Left + Dist.ToString("f3");
                                        Program.DirtB = DIRECT.LEFT;
                                    }
                                    Program.DistY = Dist;
                                }
                            }
                            else
                            {
                                // Grid differences: positive X difference reads as go south,
                                // positive Y as go west.
                                double difX = X - Document.SurveySet.StakingPointRoad.Xyh.x;
                                double difY = Y - Document.SurveySet.StakingPointRoad.Xyh.y;
                                if (difX > 0)
                                {
                                    lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South + difX.ToString("f3");
                                    Program.DirtA = DIRECT.SOUTH;
                                }
                                else
                                {
                                    difX = System.Math.Abs(difX);
                                    lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2North + difX.ToString("f3");
                                    Program.DirtA = DIRECT.NORTH;
                                }
                                Program.DistX = difX;
                                if (difY > 0)
                                {
                                    lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West + difY.ToString("f3");
                                    Program.DirtB = DIRECT.WEST;
                                }
                                else
                                {
                                    difY = System.Math.Abs(difY);
                                    lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2East + difY.ToString("f3");
                                    Program.DirtB = DIRECT.EAST;
                                }
                                Program.DistY = difY;
                            }

                            // Height difference is shown in every mode.
                            double difH = h - Document.SurveySet.StakingPointRoad.Xyh.h;
                            lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height + difH.ToString("f3");

                            // Plan distance to the stake point drives the alerts, e.g. dx 0.03 and
                            // dy 0.04 give 0.05.
                            double difX2 = X - Document.SurveySet.StakingPointRoad.Xyh.x;
                            double difY2 = Y - Document.SurveySet.StakingPointRoad.Xyh.y;
                            double dist = System.Math.Sqrt(difX2 * difX2 + difY2 * difY2);
                            if (dist < Document.SurveySet.StakeTolerance)
                            {
                                // Sound plays only when entering the tolerance, not on every fix
                                // inside it; a failed playback is ignored.
                                if (!Document.SurveySet.IsStakeoutOk && Document.SurveySet.IsSoundon)
                                {
                                    String fileName = Document.EnvironmentSet.ApplicationPath + "\\Sound\\stakeok.wav";
                                    try { MySoundPlayer.Play(fileName); }
                                    catch { }
                                }
                                Document.SurveySet.IsStakeoutOk = true;
                            }
                            else
                            {
                                Document.SurveySet.IsStakeoutOk = false;
                                // Reminder zone: closer than the reminder tolerance but not within
                                // the stakeout tolerance; same one-time sound rule.
                                if (dist < Document.SurveySet.StakeReminderTolerance)
                                {
                                    if (!Document.SurveySet.IsStakeReminderOn && Document.SurveySet.IsSoundon)
                                    {
                                        String fileName = Document.EnvironmentSet.ApplicationPath + "\\Sound\\stakewarning.wav";
                                        try { MySoundPlayer.Play(fileName); }
                                        catch { }
                                    }
                                    Document.SurveySet.IsStakeReminderOn = true;
                                }
                                else
                                {
                                    Document.SurveySet.IsStakeReminderOn = false;
                                }
                            }
                        }
                        else
                        {
                            lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                            lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                            lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                            lbRMSH2.Text = "高程方向：-";
                            lblineType.Text = ""; //clear
                            lbStakingPtName.Text = ""; //clear
                        }

                    }


                    // Repeats the disconnected reset so it wins over anything written above.
                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                    {
                        lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                        lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                        lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                        lbRMSX.Text = "X方向：-";
                        lbRMSY.Text = "Y方向：-";
                        lbRMSH.Text = "高程方向：-";
                        lbRMSH2.Text = "高程方向：-";
                        lblineType.Text = ""; //clear
                        lbStakingPtName.Text = ""; //clear
                    }

                    // Redraw picks up the new fields.
                    mapCE1.BeginDraw();
                }));
            }
            catch { }
        }

        /// <summary>
        /// 自动调整视图大小
        /// 根据当前点和放样点的位置，自动缩放
        /// 功能问题：要保证里程桩点有意义
        /// </summary>
        private void AutoZoom(int curIndex)
        {
            // Step 1: zoom is needed when the current or stake point is outside the unrotated view
            // box (height spans X, width spans Y).
            bool needzoom = false;
            int zoomIndex = -1;
            double mCenterX = 0, mCenterY = 0;

            #region -- 1.由当前点与放样点判定是否需要缩放

            double coverMinX = mapCE1.PosConvertor.CenterX - 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double coverMinY = mapCE1.PosConvertor.CenterY - 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;
            double coverMaxX = mapCE1.PosConvertor.CenterX + 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double coverMaxY = mapCE1.PosConvertor.CenterY + 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;

            if (!IsInView(X, Y, coverMinX, coverMinY, coverMaxX, coverMaxY) || !IsInView(Document.SurveySet.StakingPointRoad.Xyh.x, Document.SurveySet.StakingPointRoad.Xyh.y, coverMinX, coverMinY, coverMaxX, coverMaxY))
                needzoom = true;
            #endregion

            #region -- 2.当前点与投影点都在视口内，由于是否达到最小放大尺度

            // Step 2: bounding box of current and stake point.
            coverMaxX = 100; coverMaxY = 100; coverMinX = 0; coverMinY = 0;
            coverMaxX = System.Math.Max(X, Document.SurveySet.StakingPointRoad.Xyh.x);
            coverMinX = System.Math.Min(X, Document.SurveySet.StakingPointRoad.Xyh.x);
            coverMaxY = System.Math.Max(Y, Document.SurveySet.StakingPointRoad.Xyh.y);
            coverMinY = System.Math.Min(Y, Document.SurveySet.StakingPointRoad.Xyh.y);

            // Same position for both points: returns without changing the view.
            if ((X == Document.SurveySet.StakingPointRoad.Xyh.x && Y == Document.SurveySet.StakingPointRoad.Xyh.y)
                || (coverMaxX == coverMinX && coverMaxY == coverMinY))
            {
                mCenterX = coverMaxX; mCenterY = coverMaxY; zoomIndex = 28;
                return;
            }
            mCenterX = (coverMaxX + coverMinX) / 2d;//当前点与放样点连线的中点
            mCenterY = (coverMaxY + coverMinY) / 2d;

            // Searches from the last scale entry toward the first and takes the first whose ground
            // span exceeds the box in both directions.
            for (int k = mapCE1.ScaleDiction.Length - 1; k >= 0; k--)
            {
                //找到合适的放大尺度
                double w = mapCE1.PosConvertor.ParentHeight / mapCE1.ScaleDiction[k];
                double h = mapCE1.PosConvertor.ParentWidth / mapCE1.ScaleDiction[k];
                if ((w > coverMaxX - coverMinX) && (h > coverMaxY - coverMinY))
                {
                    zoomIndex = k;
                    break;
                }
            }
            // Result capped at 40; if no entry fits it stays -1 and becomes 0 through the clamps
            // below.
            zoomIndex = System.Math.Min(zoomIndex, 40); //定义最小自动缩放尺度为40级
            #endregion
            // View changes only when a point is outside or the chosen step differs from the
            // current one; it is then centred on the midpoint.
            if (needzoom || zoomIndex != curIndex)
            {
                mapCE1.PosConvertor.CenterX = mCenterX;
                mapCE1.PosConvertor.CenterY = mCenterY;
                // Final step is clamped to 0..53 and the scale taken from ScaleDiction.
                zoomIndex = System.Math.Min(53, zoomIndex);
                mapCE1.ScaleIndex = System.Math.Max(0, zoomIndex);
                mapCE1.PosConvertor.Scale = mapCE1.ScaleDiction[mapCE1.ScaleIndex];
            }

        }

        /// <summary>
        /// 里程数转化为文本形式
        /// </summary>
        /// <param name="L">里程数</param>
        /// <returns>文本形式的里程数</returns>
        private string L2K(double L)
        {
            // Sign is dropped: negative stations give the same text as positive ones.
            bool isRight = false;
            if (L < 0)
            {
                L = -L;
                isRight = true;
            }
            // E.g. 12345.6 gives n = 12 and remainder 345.6, so "CK12+345.6000" (N4 formatting
            // follows the current culture).
            int n = (int)(L / 1000.0);
            L -= 1000 * n;
            if (isRight)
            {
                return "CK" + ((int)n).ToString() + "+" + L.ToString("N4");
            }
            else
            {
                return "CK" + ((int)n).ToString() + "+" + L.ToString("N4");
            }
        }


        /// <summary>
        /// True only when all RMS values are within tolerance (height against the vertical limit, X
        /// and Y against the horizontal one) and the solution type is not above its limit; values
        /// equal to a limit pass.
        /// </summary>
        public bool IsToleranceChecked()
        {

            if (Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance
                || Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance
                 || Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance
                )
                return false;
            if ((int)Document.GpsMsg.Position.Data.PositionType > (int)Document.SurveySet.SolutionTolerance)
                return false;
            return true;
        }
        /// <summary>
        /// 判断是否落在屏幕内
        /// </summary>
        /// <param name="px">待判定的点的x</param>
        /// <param name="py">待判定的点的y</param>
        /// <param name="minx"></param>
        /// <param name="miny"></param>
        /// <param name="maxx"></param>
        /// <param name="maxy"></param>
        /// <returns>返回真假</returns>
        public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            // Bounds are inclusive on all sides.
            if (px <= maxx && px >= minx && py >= miny && py <= maxy)
                return true;
            return false;
        }

        /// <summary>
        /// 自动调整视图
        /// </summary>
        /// <param name="convertor"></param>
        public void AutoAdjustView(QUADATIA.Data.ScreenPointConvertor convertor)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                return;

            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            // Also records the fix age in settings.
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            double X = 0, Y = 0, h = 0;
            Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
            X -= Document.ProjectData.truckpt.Dx;
            Y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;

            double minX1, minY1, maxX1, maxY1;
            minX1 = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            minY1 = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            maxX1 = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            maxY1 = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;

            if (IsInView(X, Y, minX1, minY1, maxX1, maxY1))
                return;
            else
            {
                mapCE1.PosConvertor.CenterX = X;
                mapCE1.PosConvertor.CenterY = Y;
            }

        }

        /// <summary>
        /// Focus rules in priority: with auto scale AutoZoom handles the view, so nothing is done;
        /// keep-focus always centres; auto-focus centres only when the point leaves the view.
        /// </summary>
        public void AutoAdjustView(QUADATIA.Data.ScreenPointConvertor convertor, double X, double Y)
        {

            if (Document.SurveySet.IsAutoScale)
                return;
            if (Document.SurveySet.IsKeepFocusCurrent)
            {
                mapCE1.PosConvertor.CenterX = X;
                mapCE1.PosConvertor.CenterY = Y;
                return;
            }
            if (Document.SurveySet.IsAutoFocusCurrent)
            {
                double minX1, minY1, maxX1, maxY1;
                minX1 = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
                minY1 = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
                maxX1 = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
                maxY1 = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;

                if (IsInView(X, Y, minX1, minY1, maxX1, maxY1))
                    return;
                else
                {
                    mapCE1.PosConvertor.CenterX = X;
                    mapCE1.PosConvertor.CenterY = Y;
                }
            }
        }
        /// <summary>
        /// After new road data, rehooks the paint handlers and resets the stake and cross-section
        /// stations to the alignment start.
        /// </summary>
        private void btRoaddata_Click(object sender, EventArgs e)
        {
            IsWorking = false;
            if (frmRoadData.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (Document.SurveySet.RoadAlignment.Sections != null)
                {
                    // Removing before adding keeps one subscription each, with the road painted
                    // before this control's markers.
                    mapCE1.PaintMapCE -= new DrawObjectHandler(Document.SurveySet.RoadAlignment.Draw);
                    mapCE1.PaintMapCE += new DrawObjectHandler(Document.SurveySet.RoadAlignment.Draw);
                    mapCE1.PaintMapCE -= new DrawObjectHandler(this.Draw);
                    mapCE1.PaintMapCE += new DrawObjectHandler(this.Draw);
                    // Start station of the first section becomes the default stake station.
                    Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
                    Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);
                    mapCE1.BeginDraw();
                }
            }
            IsWorking = true;
        }


        /// <summary>
        /// Keyboard path (D6) to the navigation page.
        /// </summary>
        private void btn_Navigation_Click(object sender, EventArgs e)
        {
            panelLocation.Visible = btnLocation.Checked = false;
            panelNavigation.Visible = btnNavigation.Checked = true;
            panelStakePtInfo.Visible = btnXYH.Checked = false;
        }

        /// <summary>
        /// Keyboard path (D5) to the location page.
        /// </summary>
        private void btn_Location_Click(object sender, EventArgs e)
        {
            panelLocation.Visible = btnLocation.Checked = true;
            panelNavigation.Visible = btnNavigation.Checked = false;
            panelStakePtInfo.Visible = btnXYH.Checked = false;
        }


        /// <summary>
        /// Shared click handler: only the panel matching the clicked button stays visible and
        /// checked.
        /// </summary>
        private void btn_LocOrNav(object sender, EventArgs e)
        {
            panelLocation.Visible = btnLocation.Checked = (sender == btnLocation);
            panelNavigation.Visible = btnNavigation.Checked = (sender == btnNavigation);
            panelStakePtInfo.Visible = btnXYH.Checked = (sender == btnXYH);
        }

        private void btnXYH_Click(object sender, EventArgs e)
        {
            panelLocation.Visible = btnLocation.Checked = false;
            panelNavigation.Visible = btnNavigation.Checked = false;
            panelStakePtInfo.Visible = btnXYH.Checked = true;
        }

        /// <summary>
        /// Fits the map to the union of bounds of the enabled, non-empty point libraries and the
        /// current fix.
        /// </summary>
        private void btnAutoSize_Click(object sender, EventArgs e)
        {
            double maxX = 0, maxY = 0, minX = 0, minY = 0;
            bool IsPtsPrintAvailable = false;
            if (Document.SurveySet.IsPrintStorePtLib && Document.ProjectData.ListStore.Count > 0)
            {
                maxX = Document.ProjectData.ListStore.Xmax;
                minX = Document.ProjectData.ListStore.Xmin;
                maxY = Document.ProjectData.ListStore.Ymax;
                minY = Document.ProjectData.ListStore.Ymin;
                IsPtsPrintAvailable = true;
            }
            if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListControl.Count > 0)
            {

                // First source sets the box; later ones widen it.
                if (!IsPtsPrintAvailable)
                {
                    maxX = Document.ProjectData.ListControl.Xmax;
                    minX = Document.ProjectData.ListControl.Xmin;
                    maxY = Document.ProjectData.ListControl.Ymax;
                    minY = Document.ProjectData.ListControl.Ymin;
                    IsPtsPrintAvailable = true;
                }
                else
                {
                    maxX = System.Math.Max(maxX, Document.ProjectData.ListControl.Xmax);
                    minX = System.Math.Min(minX, Document.ProjectData.ListControl.Xmin);
                    maxY = System.Math.Max(maxY, Document.ProjectData.ListControl.Ymax);
                    minY = System.Math.Min(minY, Document.ProjectData.ListControl.Ymin);
                }
            }
            if (Document.SurveySet.IsPrintStakePtLib && Document.ProjectData.ListStake.Count > 0)
            {

                if (!IsPtsPrintAvailable)
                {
                    maxX = Document.ProjectData.ListStake.Xmax;
                    minX = Document.ProjectData.ListStake.Xmin;
                    maxY = Document.ProjectData.ListStake.Ymax;
                    minY = Document.ProjectData.ListStake.Ymin;
                    IsPtsPrintAvailable = true;
                }
                else
                {
                    maxX = System.Math.Max(maxX, Document.ProjectData.ListStake.Xmax);
                    minX = System.Math.Min(minX, Document.ProjectData.ListStake.Xmin);
                    maxY = System.Math.Max(maxY, Document.ProjectData.ListStake.Ymax);
                    minY = System.Math.Min(minY, Document.ProjectData.ListStake.Ymin);
                }
            }
            // Current fix counts when the GPS is connected with signal, or in demo mode.
            if ((Document.EnvironmentSet.Gps.IsConnected && Document.GpsMsg.Position.Data.PositionType != QUADATIA.GpsPositionType.LostSignal) || Document.EnvironmentSet.Gps.IsDemo)
            {
                XYH p1 = new XYH();
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref p1.x, ref p1.y, ref p1.h);
                p1.x -= Document.ProjectData.truckpt.Dx;
                p1.y -= Document.ProjectData.truckpt.Dy;
                if (!IsPtsPrintAvailable)
                {
                    maxX = minX = p1.x;
                    maxY = minY = p1.y;
                    IsPtsPrintAvailable = true;
                }
                else
                {
                    maxX = System.Math.Max(maxX, p1.x);
                    minX = System.Math.Min(minX, p1.x);
                    maxY = System.Math.Max(maxY, p1.y);
                    minY = System.Math.Min(minY, p1.y);
                }
            }
            // If no source qualified, all bounds are still 0 and that box is passed on.
            mapCE1.AutoAdjustView(minX, maxX, minY, maxY);
            mapCE1.BeginDraw();

        }

        private string NorX;
        private string EorY;
        private string ZorH;

        /// <summary>
        /// Builds the coordinate label prefixes from IsShowXYH, writes them to the stake info
        /// labels and reloads the btnXYH images.
        /// </summary>
        private void InitiaNEZ()
        {
            //坐标标签由是否显示平面坐标决定
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);

            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            label_StakePtX.Text = NorX;
            label_StakePtY.Text = EorY;
            label_StakePtH.Text = ZorH;
            btnXYH.ImageDisabled = (System.Drawing.Bitmap)resources.GetObject("btnXYH.ImageDisabled");
            btnXYH.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnXYH.ImageEnabled");
        }

        public void RegGps()
        {
            // Each new position from the GPS feed calls UpdatePostionInfo; Release removes this
            // subscription.
            Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);

        }

    }
}
