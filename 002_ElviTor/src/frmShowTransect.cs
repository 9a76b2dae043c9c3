/*
 * Shows a road transect in a map control, with buttons and keys to zoom, pan and fit the view to
 * the data. The caller assigns roadTransect before the form loads. On load, the transect's Draw
 * method is attached to the map's paint event, but only if LeftData is present. The full-screen
 * action finds the bounds of both LeftData and RightData and passes them to the map's
 * AutoAdjustView. OK, or Enter, only sets DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElviTor.Properties;
using RoadAlgorithm;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmShowTransect : FormEx
    {
        private System.ComponentModel.IContainer components;
        private MapCE mapCE1;
        private QUADATIAButton button5;
        private QUADATIAButton button4;
        private QUADATIAButton btOK;
        private Label label3;
        private Label label6;
        private QUADATIAButton BtFullscreen;

        /// <summary>
        /// This starts as an empty transect, so the property is not null unless a caller assigns
        /// null.
        /// </summary>
        private RoadTransect _roadTransect = new RoadTransect();

        public frmShowTransect()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowTransect));
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.button5 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.button4 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.BtFullscreen = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // mapCE1
            // 
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 28;
            // 
            // button5
            // 
            this.button5.AsSwitch = false;
            this.button5.BackColor = System.Drawing.Color.White;
            this.button5.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("button5.ButtonBackground")));
            this.button5.ButtonBorder = true;
            this.button5.ButtonBorderColor = System.Drawing.Color.Black;
            this.button5.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.button5.ButtonBorderWidth = 1;
            this.button5.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.button5.ButtonTransparanceBackground = false;
            this.button5.Checked = false;
            this.button5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button5.FlatApperance = false;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.AsSwitch = false;
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("button4.ButtonBackground")));
            this.button4.ButtonBorder = true;
            this.button4.ButtonBorderColor = System.Drawing.Color.Black;
            this.button4.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.button4.ButtonBorderWidth = 1;
            this.button4.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.button4.ButtonTransparanceBackground = false;
            this.button4.Checked = false;
            this.button4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button4.FlatApperance = false;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btOK
            // 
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
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "1";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // BtFullscreen
            // 
            this.BtFullscreen.AsSwitch = false;
            this.BtFullscreen.BackColor = System.Drawing.Color.White;
            this.BtFullscreen.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("BtFullscreen.ButtonBackground")));
            this.BtFullscreen.ButtonBorder = true;
            this.BtFullscreen.ButtonBorderColor = System.Drawing.Color.Black;
            this.BtFullscreen.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.BtFullscreen.ButtonBorderWidth = 1;
            this.BtFullscreen.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.BtFullscreen.ButtonTransparanceBackground = false;
            this.BtFullscreen.Checked = false;
            this.BtFullscreen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtFullscreen.FlatApperance = false;
            resources.ApplyResources(this.BtFullscreen, "BtFullscreen");
            this.BtFullscreen.Name = "BtFullscreen";
            this.BtFullscreen.Click += new System.EventHandler(this.BtFullscreen_Click);
            // 
            // frmShowTransect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.BtFullscreen);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmShowTransect";
            this.Load += new System.EventHandler(this.frmShowTransect_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void button5_Click(object sender, System.EventArgs e)
        {
            this.mapCE1.ZoomOut();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            this.mapCE1.ZoomIn();
        }

        private void frmShowTransect_Load(object sender, System.EventArgs e)
        {
            // Without LeftData nothing is hooked to the map's paint event and the map stays empty.
            // RightData alone is not enough to draw.
            if (null!= roadTransect&& roadTransect.LeftData!=null)
            {
                this.mapCE1.PaintMapCE += roadTransect.Draw;
                // The map's first paint would otherwise make a new, blank picture over the drawing.
                this.mapCE1.Isinitial = true;
                // The view starts at offset 0,0, using the scale factor and scale index stored in
                // the survey settings.
                this.mapCE1.UpdateConvert(0,0, Document.SurveySet.CurrentScaleFactor);
                this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
            }
        }

        public RoadTransect roadTransect
        {
            get
            {
                return _roadTransect;
            }
            set
            {
                _roadTransect = value;
            }
        }

        #region 快捷键处理

        /// <summary>
        /// 注册键盘快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Ctrl+Up and Ctrl+Down run the same handlers as the zoom in and zoom out buttons. The
            // plain arrow keys below pan the map.
            this.AddKey(this.button4, Keys.Up | Keys.Control, this.button4_Click, Properties.Resources.TxtDescription_ZoomIn);
            this.AddKey(this.button5, Keys.Down | Keys.Control, this.button5_Click);
            this.AddKey(this.btOK, Keys.Enter, this.buttonOK_Click, Properties.Resources.TxtDescription_ZoomOut);

            this.AddKey(this.mapCE1, Keys.Left, mapCE1.ViewLeft, Properties.Resources.TxtDescription_Left);
            this.AddKey(this.mapCE1, Keys.Right, mapCE1.ViewRight, Properties.Resources.TxtDescription_Right);
            this.AddKey(this.mapCE1, Keys.Up, mapCE1.ViewUp, Properties.Resources.TxtDescription_Up);
            this.AddKey(this.mapCE1, Keys.Down, mapCE1.ViewDown, Properties.Resources.TxtDescription_Down);

            // Q does the same fit-to-data as the full-screen button.
            this.AddKey(this.mapCE1, Keys.Q, this.BtFullscreen_Click, Resources.TextFullScreen);

        }

        /// <summary>
        /// All four bounds start at 0, so the fitted box always contains the origin. For example, X
        /// values 3, -2, 7 give minX -2 and maxX 7. Y values 1, 4 give minY 0, not 1, and maxY 4.
        /// </summary>
        private void BtFullscreen_Click(object sender, System.EventArgs e)
        {
            double maxX = 0;
            double minX = 0;
            double maxY = 0;
            double minY = 0;

            // The null check sits in the loop condition, so a missing array is skipped instead of
            // throwing. The same holds for RightData below.
            for (int i = 0; roadTransect.LeftData != null && i < roadTransect.LeftData.Length; i++)
            {
                // Since max starts at 0 and min starts at 0, a value can never need to update
                // both, so the else-if does not miss a bound.
                if (maxX < roadTransect.LeftData[i].X)
                {
                    maxX = roadTransect.LeftData[i].X;
                }
                else if (minX > roadTransect.LeftData[i].X)
                {
                    minX = roadTransect.LeftData[i].X;
                }

                if (maxY < roadTransect.LeftData[i].Y)
                {
                    maxY = roadTransect.LeftData[i].Y;
                }
                else if (minY > roadTransect.LeftData[i].Y)
                {
                    minY = roadTransect.LeftData[i].Y;
                }
            }
            for (int i = 0; roadTransect.RightData != null && i < roadTransect.RightData.Length; i++)
            {
                if (maxX < roadTransect.RightData[i].X)
                {
                    maxX = roadTransect.RightData[i].X;
                }
                else if (minX > roadTransect.RightData[i].X)
                {
                    minX = roadTransect.RightData[i].X;
                }

                if (maxY < roadTransect.RightData[i].Y)
                {
                    maxY = roadTransect.RightData[i].Y;
                }
                else if (minY > roadTransect.RightData[i].Y)
                {
                    minY = roadTransect.RightData[i].Y;
                }
            }
            // The bounds are passed as X range first, then Y range, each written min before max.
            mapCE1.AutoAdjustView(minX, maxX, minY, maxY);
        }
        #endregion
    }
}
