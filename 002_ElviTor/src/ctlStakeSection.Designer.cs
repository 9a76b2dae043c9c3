using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    partial class ctlStakeSection
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof (ctlStakeSection));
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
            this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRoaddata = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPickPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbStakingPtName = new System.Windows.Forms.Label();
            this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.panelEx2 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lbRMSH2 = new System.Windows.Forms.Label();
            this.btnLocation = new QUADATIA.UI.Controls.ImageButton();
            this.btnNavigation = new QUADATIA.UI.Controls.ImageButton();
            this.btDXF = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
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
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 0x1c;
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
            // btFocusCurrent
            // 
            resources.ApplyResources(this.btFocusCurrent, "btFocusCurrent");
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
            this.btFocusCurrent.Name = "btFocusCurrent";
            this.btFocusCurrent.Click += new System.EventHandler(this.btFocusCurrent_Click);
            // 
            // btZoomout
            // 
            resources.ApplyResources(this.btZoomout, "btZoomout");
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
            this.btZoomout.ForeColor = System.Drawing.Color.Black;
            this.btZoomout.Name = "btZoomout";
            this.btZoomout.Click += new System.EventHandler(this.btZoomout_Click);
            // 
            // btZoomin
            // 
            resources.ApplyResources(this.btZoomin, "btZoomin");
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
            this.btZoomin.ForeColor = System.Drawing.Color.Black;
            this.btZoomin.Name = "btZoomin";
            this.btZoomin.Click += new System.EventHandler(this.btZoomin_Click);
            // 
            // btRecord
            // 
            resources.ApplyResources(this.btRecord, "btRecord");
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
            this.btRecord.Name = "btRecord";
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // btAverage
            // 
            resources.ApplyResources(this.btAverage, "btAverage");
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
            this.btAverage.Name = "btAverage";
            this.btAverage.Click += new System.EventHandler(this.btAverage_Click);
            // 
            // btCfg
            // 
            resources.ApplyResources(this.btCfg, "btCfg");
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
            this.btCfg.Name = "btCfg";
            this.btCfg.Click += new System.EventHandler(this.btCfg_Click);
            // 
            // btRoaddata
            // 
            resources.ApplyResources(this.btRoaddata, "btRoaddata");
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
            this.btRoaddata.ForeColor = System.Drawing.Color.Black;
            this.btRoaddata.Name = "btRoaddata";
            this.btRoaddata.Click += new System.EventHandler(this.btRoaddata_Click);
            // 
            // btPickPoint
            // 
            resources.ApplyResources(this.btPickPoint, "btPickPoint");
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
            this.btPickPoint.ForeColor = System.Drawing.Color.Black;
            this.btPickPoint.Name = "btPickPoint";
            this.btPickPoint.Click += new System.EventHandler(this.btNext_Click);
            // 
            // lbStakingPtName
            // 
            resources.ApplyResources(this.lbStakingPtName, "lbStakingPtName");
            this.lbStakingPtName.Name = "lbStakingPtName";
            // 
            // btnAutoSize
            // 
            resources.ApplyResources(this.btnAutoSize, "btnAutoSize");
            this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
            this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnAutoSize.ChangeCheckWhenClick = true;
            this.btnAutoSize.Checked = false;
            this.btnAutoSize.DrawFocusLine = true;
            this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.ImageBeforeText;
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
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = true;
            this.panelEx1.Controls.Add(this.lbPostionX);
            this.panelEx1.Controls.Add(this.lbPostionY);
            this.panelEx1.Controls.Add(this.lbRMSY);
            this.panelEx1.Controls.Add(this.lbPostionH);
            this.panelEx1.Controls.Add(this.lbRMSX);
            this.panelEx1.Controls.Add(this.lbRMSH);
            this.panelEx1.Name = "panelEx1";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.BoardColor = System.Drawing.Color.Black;
            this.panelEx2.BoardLine = true;
            this.panelEx2.Controls.Add(this.lbRMSH2);
            this.panelEx2.Controls.Add(this.lbStakingPtName);
            this.panelEx2.Controls.Add(this.lbNavDH);
            this.panelEx2.Controls.Add(this.lbNavDY);
            this.panelEx2.Controls.Add(this.lbNavDX);
            this.panelEx2.Name = "panelEx2";
            // 
            // lbRMSH2
            // 
            resources.ApplyResources(this.lbRMSH2, "lbRMSH2");
            this.lbRMSH2.ForeColor = System.Drawing.Color.Black;
            this.lbRMSH2.Name = "lbRMSH2";
            // 
            // btnLocation
            // 
            resources.ApplyResources(this.btnLocation, "btnLocation");
            this.btnLocation.BorderColor = System.Drawing.Color.Black;
            this.btnLocation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnLocation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnLocation.ChangeCheckWhenClick = true;
            this.btnLocation.Checked = false;
            this.btnLocation.DrawFocusLine = false;
            this.btnLocation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.ImageBeforeText;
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
            resources.ApplyResources(this.btnNavigation, "btnNavigation");
            this.btnNavigation.BorderColor = System.Drawing.Color.Black;
            this.btnNavigation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnNavigation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnNavigation.ChangeCheckWhenClick = true;
            this.btnNavigation.Checked = false;
            this.btnNavigation.DrawFocusLine = false;
            this.btnNavigation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.ImageBeforeText;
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
            resources.ApplyResources(this.btDXF, "btDXF");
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
            this.btDXF.ForeColor = System.Drawing.Color.Black;
            this.btDXF.Name = "btDXF";
            this.btDXF.Click += new System.EventHandler(this.btDXF_Click);
            // 
            // ctlStakeSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btDXF);
            this.Controls.Add(this.btAverage);
            this.Controls.Add(this.btnNavigation);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btRoaddata);
            this.Controls.Add(this.btPickPoint);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.btCfg);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.tbPointName);
            this.Controls.Add(this.btnAutoSize);
            this.Controls.Add(this.btFocusCurrent);
            this.Controls.Add(this.btZoomout);
            this.Controls.Add(this.btZoomin);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Name = "ctlStakeSection";
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Label lbRMSH;
        private Label lbRMSX;
        private Label lbPostionH;
        private Label lbPostionX;
        private Label lbRMSY;
        private Label lbPostionY;
        private Label lbNavDY;
        private MapCE mapCE1;
        private TextBox tbPointName;
        private Label lbNavDH;
        private Label lbNavDX;
        private QUADATIAButton btFocusCurrent;
        private QUADATIAButton btZoomout;
        private QUADATIAButton btZoomin;
        private QUADATIAButton btRecord;
        private QUADATIAButton btAverage;
        private QUADATIAButton btCfg;
        private QUADATIAButton btRoaddata;
        private QUADATIAButton btPickPoint;
        private Label lbStakingPtName;
        private ImageButton btnAutoSize;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private ImageButton btnLocation;
        private ImageButton btnNavigation;
        private Label lbRMSH2;
        private QUADATIAButton btDXF;
    }
}
