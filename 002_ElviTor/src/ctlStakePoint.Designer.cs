using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    partial class ctlStakePoint
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStakePoint));
            this.tbPointName = new System.Windows.Forms.TextBox();
            this.lbNavDX = new System.Windows.Forms.Label();
            this.lbNavDY = new System.Windows.Forms.Label();
            this.lbNavDH = new System.Windows.Forms.Label();
            this.lbRMSH = new System.Windows.Forms.Label();
            this.lbRMSX = new System.Windows.Forms.Label();
            this.lbPostionH = new System.Windows.Forms.Label();
            this.lbPostionX = new System.Windows.Forms.Label();
            this.lbRMSY = new System.Windows.Forms.Label();
            this.lbPostionY = new System.Windows.Forms.Label();
            this.btPickPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRefCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbStakingPtName = new System.Windows.Forms.Label();
            this.btPickPointFromGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
            this.panelEx2 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lbNavDis = new System.Windows.Forms.Label();
            this.lbRMSH2 = new System.Windows.Forms.Label();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnLocation = new QUADATIA.UI.Controls.ImageButton();
            this.btnNavigation = new QUADATIA.UI.Controls.ImageButton();
            this.btDXF = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btStakeNearestP = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbPointName
            // 
            resources.ApplyResources(this.tbPointName, "tbPointName");
            this.tbPointName.Name = "tbPointName";
            // 
            // lbNavDX
            // 
            resources.ApplyResources(this.lbNavDX, "lbNavDX");
            this.lbNavDX.Name = "lbNavDX";
            // 
            // lbNavDY
            // 
            resources.ApplyResources(this.lbNavDY, "lbNavDY");
            this.lbNavDY.Name = "lbNavDY";
            // 
            // lbNavDH
            // 
            resources.ApplyResources(this.lbNavDH, "lbNavDH");
            this.lbNavDH.Name = "lbNavDH";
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
            this.btPickPoint.Click += new System.EventHandler(this.btPickPoint_Click);
            // 
            // mapCE1
            // 
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 28;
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
            this.btZoomin.Click += new System.EventHandler(this.btZoomin_Click);
            // 
            // btRefCurrent
            // 
            this.btRefCurrent.AsSwitch = false;
            this.btRefCurrent.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btRefCurrent.ButtonBackground")));
            this.btRefCurrent.ButtonBorder = true;
            this.btRefCurrent.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btRefCurrent.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btRefCurrent.ButtonBorderWidth = 1;
            this.btRefCurrent.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btRefCurrent.ButtonTransparanceBackground = false;
            this.btRefCurrent.Checked = false;
            this.btRefCurrent.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btRefCurrent.FlatApperance = false;
            resources.ApplyResources(this.btRefCurrent, "btRefCurrent");
            this.btRefCurrent.ForeColor = System.Drawing.Color.Black;
            this.btRefCurrent.Name = "btRefCurrent";
            this.btRefCurrent.Click += new System.EventHandler(this.btRefCurrent_Click);
            // 
            // lbStakingPtName
            // 
            resources.ApplyResources(this.lbStakingPtName, "lbStakingPtName");
            this.lbStakingPtName.Name = "lbStakingPtName";
            // 
            // btPickPointFromGraph
            // 
            this.btPickPointFromGraph.AsSwitch = false;
            this.btPickPointFromGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPickPointFromGraph.ButtonBackground")));
            this.btPickPointFromGraph.ButtonBorder = true;
            this.btPickPointFromGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btPickPointFromGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPickPointFromGraph.ButtonBorderWidth = 1;
            this.btPickPointFromGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPickPointFromGraph.ButtonTransparanceBackground = false;
            this.btPickPointFromGraph.Checked = false;
            this.btPickPointFromGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPickPointFromGraph.FlatApperance = false;
            resources.ApplyResources(this.btPickPointFromGraph, "btPickPointFromGraph");
            this.btPickPointFromGraph.Name = "btPickPointFromGraph";
            this.btPickPointFromGraph.Click += new System.EventHandler(this.btPickPointFromGraph_Click);
            // 
            // btnAutoSize
            // 
            this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
            this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnAutoSize.ChangeCheckWhenClick = true;
            this.btnAutoSize.Checked = false;
            this.btnAutoSize.DrawFocusLine = true;
            resources.ApplyResources(this.btnAutoSize, "btnAutoSize");
            this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnAutoSize.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageDisabled")));
            this.btnAutoSize.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageEnabled")));
            this.btnAutoSize.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAutoSize.IsCheckButton = false;
            this.btnAutoSize.MoveText = true;
            this.btnAutoSize.Name = "btnAutoSize";
            this.btnAutoSize.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnAutoSize.Space = 2;
            this.btnAutoSize.TransparenceImage = false;
            this.btnAutoSize.Click += new System.EventHandler(this.btnAutoSize_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BoardColor = System.Drawing.Color.Black;
            this.panelEx2.BoardLine = true;
            this.panelEx2.Controls.Add(this.lbNavDis);
            this.panelEx2.Controls.Add(this.lbRMSH2);
            this.panelEx2.Controls.Add(this.lbStakingPtName);
            this.panelEx2.Controls.Add(this.lbNavDX);
            this.panelEx2.Controls.Add(this.lbNavDH);
            this.panelEx2.Controls.Add(this.lbNavDY);
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            // 
            // lbNavDis
            // 
            resources.ApplyResources(this.lbNavDis, "lbNavDis");
            this.lbNavDis.Name = "lbNavDis";
            // 
            // lbRMSH2
            // 
            resources.ApplyResources(this.lbRMSH2, "lbRMSH2");
            this.lbRMSH2.ForeColor = System.Drawing.Color.Black;
            this.lbRMSH2.Name = "lbRMSH2";
            // 
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = true;
            this.panelEx1.Controls.Add(this.lbPostionX);
            this.panelEx1.Controls.Add(this.lbPostionY);
            this.panelEx1.Controls.Add(this.lbRMSY);
            this.panelEx1.Controls.Add(this.lbPostionH);
            this.panelEx1.Controls.Add(this.lbRMSX);
            this.panelEx1.Controls.Add(this.lbRMSH);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // btnLocation
            // 
            this.btnLocation.BorderColor = System.Drawing.Color.Black;
            this.btnLocation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLocation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnLocation.ChangeCheckWhenClick = true;
            this.btnLocation.Checked = false;
            this.btnLocation.DrawFocusLine = false;
            resources.ApplyResources(this.btnLocation, "btnLocation");
            this.btnLocation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnLocation.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLocation.ImageDisabled")));
            this.btnLocation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLocation.ImageEnabled")));
            this.btnLocation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLocation.IsCheckButton = true;
            this.btnLocation.MoveText = true;
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLocation.Space = 2;
            this.btnLocation.TransparenceImage = false;
            this.btnLocation.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // btnNavigation
            // 
            this.btnNavigation.BorderColor = System.Drawing.Color.Black;
            this.btnNavigation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnNavigation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnNavigation.ChangeCheckWhenClick = true;
            this.btnNavigation.Checked = false;
            this.btnNavigation.DrawFocusLine = false;
            resources.ApplyResources(this.btnNavigation, "btnNavigation");
            this.btnNavigation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnNavigation.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnNavigation.ImageDisabled")));
            this.btnNavigation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnNavigation.ImageEnabled")));
            this.btnNavigation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNavigation.IsCheckButton = true;
            this.btnNavigation.MoveText = true;
            this.btnNavigation.Name = "btnNavigation";
            this.btnNavigation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnNavigation.Space = 2;
            this.btnNavigation.TransparenceImage = false;
            this.btnNavigation.Click += new System.EventHandler(this.btn_LocOrNav);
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
            // btStakeNearestP
            // 
            this.btStakeNearestP.AsSwitch = false;
            this.btStakeNearestP.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btStakeNearestP.ButtonBackground")));
            this.btStakeNearestP.ButtonBorder = true;
            this.btStakeNearestP.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btStakeNearestP.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btStakeNearestP.ButtonBorderWidth = 1;
            this.btStakeNearestP.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btStakeNearestP.ButtonTransparanceBackground = false;
            this.btStakeNearestP.Checked = false;
            this.btStakeNearestP.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btStakeNearestP.FlatApperance = false;
            resources.ApplyResources(this.btStakeNearestP, "btStakeNearestP");
            this.btStakeNearestP.ForeColor = System.Drawing.Color.Black;
            this.btStakeNearestP.Name = "btStakeNearestP";
            this.btStakeNearestP.Click += new System.EventHandler(this.btStakeNearestP_Click);
            // 
            // ctlStakePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btStakeNearestP);
            this.Controls.Add(this.btDXF);
            this.Controls.Add(this.btnNavigation);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.btnAutoSize);
            this.Controls.Add(this.btPickPointFromGraph);
            this.Controls.Add(this.btPickPoint);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.btAverage);
            this.Controls.Add(this.btCfg);
            this.Controls.Add(this.btRefCurrent);
            this.Controls.Add(this.btFocusCurrent);
            this.Controls.Add(this.btZoomout);
            this.Controls.Add(this.btZoomin);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.tbPointName);
            this.Controls.Add(this.panelEx1);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlStakePoint";
            this.panelEx2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region 变量

        private System.Windows.Forms.Label lbNavDX;
        private System.Windows.Forms.Label lbNavDY;
        private System.Windows.Forms.Label lbNavDH;
        private System.Windows.Forms.Label lbRMSH;
        private System.Windows.Forms.Label lbRMSX;
        private System.Windows.Forms.Label lbPostionH;
        private System.Windows.Forms.Label lbPostionX;
        private System.Windows.Forms.Label lbRMSY;
        private System.Windows.Forms.Label lbPostionY;
        private QUADATIAButton btRecord;
        private QUADATIAButton btAverage;
        private QUADATIAButton btCfg;
        private QUADATIAButton btFocusCurrent;
        private QUADATIAButton btZoomout;
        private QUADATIAButton btZoomin;
        private QUADATIAButton btPickPoint;
        private QUADATIAButton btRefCurrent;
        private Label lbStakingPtName;
        private QUADATIAButton btPickPointFromGraph;
        private QUADATIA.UI.Controls.ImageButton btnAutoSize;
        private QUADATIA.UI.Controls.PanelEx panelEx2;
        private QUADATIA.UI.Controls.PanelEx panelEx1;
        private QUADATIA.UI.Controls.ImageButton btnLocation;
        private QUADATIA.UI.Controls.ImageButton btnNavigation;
        private Label lbRMSH2;
        private QUADATIAButton btDXF;
        private Label lbNavDis;
        private QUADATIAButton btStakeNearestP;
        #endregion

        private QUADATIA.UI.Controls.MapCE mapCE1;
        private System.Windows.Forms.TextBox tbPointName;



    }
}
