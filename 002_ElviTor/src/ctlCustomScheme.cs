/*
 * A user control for editing the colors of a color scheme one element at a time. The list position
 * of the selected element indexes csInEdit.ColorList, so the list items and the ColorList entries
 * must line up by position. Choosing an item shows its color swatch and enables the change button.
 * Confirming the color dialog writes the new color back and asks an enclosing viewer to preview
 * it. Restore swaps in a fresh scheme and clears the selection.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using QUADATIA.UI.Controls;

using ElviTor.Properties ;

namespace ElviTor
{
    /// <summary>
    /// 模板类：自定义配色方案
    /// </summary>
    public class ctlCustomScheme : UserControlEx
    {
        /// <summary>
        /// Backing field for csInEdit; it must be set, or Restore called, before any element is
        /// selected, because the selection handler reads from it.
        /// </summary>
        private ColorScheme cs;

        private System.ComponentModel.IContainer components;
        private ListBox lstCustomElements;
        private QUADATIAButton btnChangeColor;
        private ctlColorBlock picColor;

        /// <summary>
        /// 编辑中的颜色方案。
        /// </summary>
        public ColorScheme csInEdit
        {
            get
            {
                return cs;
            }

            set
            {
                cs = value;
            }
        }

        ///<summary>
        ///构造函数。
        ///</summary>
        public ctlCustomScheme()
		{
			InitializeComponent();
            
        }

        private void lstCustomElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCustomElements.SelectedIndex != -1)
            {
                picColor.Visible = true;
                btnChangeColor.Enabled = true;
                // List position N maps directly to ColorList[N].
                picColor.BackColor = csInEdit.ColorList[lstCustomElements.SelectedIndex];
            }
            else
            {
                picColor.Visible = false;
                btnChangeColor.Enabled = false ;
            }

        }

        #region 颜色方案事件处理函数

        private void btnChangeColor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ctlChangeColor ctlChangeColor1 = new ctlChangeColor();
            frmFrame frm = new frmFrame(ctlChangeColor1);
            frm.Caption = Resources.Parameter_ChangeColor_Title;
            frm.btOK.Visible = true ;
            // The OK and Cancel buttons are moved on any non-WinCE platform, or when the primary
            // screen is 240 pixels wide.
            if (Environment.OSVersion.Platform != PlatformID.WinCE ||
                Screen.PrimaryScreen.Bounds.Width == 240)
            {
                frm.btOK.Left = 215;
                frm.btCancel.Left = 184;
            }

            // Seeds the dialog with the selected element's current color, so this needs a
            // selection to exist.
            ctlChangeColor1.SetColor(csInEdit.ColorList[lstCustomElements.SelectedIndex], this);
            Cursor.Current = Cursors.Default ;
            frm.Boss = this;           
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The color is written back only on OK; Cancel leaves the scheme unchanged.
                csInEdit.ColorList[lstCustomElements.SelectedIndex] = ctlChangeColor1.Color;
                picColor.BackColor = ctlChangeColor1.Color;

                //颜色方案预览
                ctlColorSchemeViewer ctlColorSchemeViewer1 = Parent.Parent as ctlColorSchemeViewer;

                // The as cast yields null unless the control sits two levels inside a
                // ctlColorSchemeViewer, and in that case the preview is skipped.
                if (ctlColorSchemeViewer1 != null)
                {
                    ctlColorSchemeViewer1.Preview();
                }
            }

        }
        #endregion
        
        private void picColor_Click(object sender, EventArgs e)
        {
            if (lstCustomElements.SelectedIndex != -1)
            {
                btnChangeColor_Click(btnChangeColor, e);
            }
        }

        /// <summary>
        /// 恢复编辑方案到自定义的初始状态。
        /// </summary>
        public void Restore()
        {
            // Edits go to the object returned by CreateCopy, which is marked as a custom scheme.
            cs = ColorSchemes.CurrentScheme.CreateCopy();
            cs.IsCustomScheme = true;          

            // Clearing the selection triggers the handler that hides the swatch and disables the
            // button.
            lstCustomElements.SelectedIndex = -1;
        }

        protected override void RegistAccelerator()
        {
            // The C key runs the same handler as clicking the button.
            AddKey(btnChangeColor, Keys.C, new EventHandler(btnChangeColor_Click));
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCustomScheme));
            lstCustomElements = new ListBox();
            picColor = new ctlColorBlock();
            btnChangeColor = new QUADATIAButton(components);
            SuspendLayout();
            // 
            // lstCustomElements
            // 
            resources.ApplyResources(lstCustomElements, "lstCustomElements");
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items1"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items2"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items3"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items4"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items5"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items6"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items7"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items8"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items9"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items10"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items11"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items12"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items13"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items14"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items15"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items16"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items17"));
            lstCustomElements.Items.Add(resources.GetString("lstCustomElements.Items18"));
            lstCustomElements.Name = "lstCustomElements";
            lstCustomElements.SelectedIndexChanged += new EventHandler(lstCustomElements_SelectedIndexChanged);
            // 
            // picColor
            // 
            resources.ApplyResources(picColor, "picColor");
            picColor.Name = "picColor";
            picColor.Click += new EventHandler(picColor_Click);
            // 
            // btnChangeColor
            // 
            resources.ApplyResources(btnChangeColor, "btnChangeColor");
            btnChangeColor.AsSwitch = false;
            btnChangeColor.ButtonBackground = null;
            btnChangeColor.ButtonBorder = true;
            btnChangeColor.ButtonBorderColor = Color.CornflowerBlue;
            btnChangeColor.ButtonBorderPressedColor = Color.Black;
            btnChangeColor.ButtonBorderWidth = 1;
            btnChangeColor.ButtonPressedColor = Color.LightBlue;
            btnChangeColor.ButtonTransparanceBackground = true;
            btnChangeColor.Checked = false;
            btnChangeColor.DialogResult = DialogResult.None;
            btnChangeColor.FlatApperance = false;
            btnChangeColor.ForeColor = Color.White;
            btnChangeColor.Name = "btnChangeColor";
            btnChangeColor.Click += new EventHandler(btnChangeColor_Click);
            // 
            // ctlCustomScheme
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Controls.Add(picColor);
            Controls.Add(btnChangeColor);
            Controls.Add(lstCustomElements);
            Name = "ctlCustomScheme";
            ResumeLayout(false);
        }

    }
}
