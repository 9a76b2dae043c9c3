/*
 * Lets the user pick a predefined color scheme from a list or edit a custom one, previews each
 * choice on the parent control, and commits it on Apply. InitializeColorScheme brings the list,
 * the radio buttons and the custom editor in line with ColorSchemes.CurrentScheme. The optSelect
 * handler switches which editor is shown. Apply stores a copy of the chosen scheme as
 * CurrentScheme, recolors the main frame, and then tries to close the hosting form. Accelerator
 * keys also drive a hidden W-Y-Z-digit sequence that loads ColorSchemes.WYZ1 or WYZ2 into the
 * custom editor.
 */
#region Using directives

using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

#endregion

namespace ElviTor
{
    public partial class ctlColorSchemeViewer : UserControlEx
    {
        /// <summary>
        /// Holds the accelerator keys pressed so far; W resets it to "w" while Y, Z, 1 and 2
        /// append, so only W,Y,Z followed by 1 or 2 matches.
        /// </summary>
        private String hideColor_WYZ = string.Empty;
        #region "构造函数"
        public ctlColorSchemeViewer () : base( ){
            InitializeComponent( );
            InitializeColorScheme( );
        }
        #endregion
        #region "界面响应函数"
        /// <summary>
        /// 初始化颜色控制信息
        /// </summary>
        private void InitializeColorScheme() {
            ctlCustomScheme.Restore( );

            // SchemeID is used directly as the list index; an ID with no matching item leaves the
            // index at -1, so the first entry becomes the fallback.
            lstSchemes.SelectedIndex = ColorSchemes.CurrentScheme.SchemeID;
            if ( lstSchemes.SelectedIndex == -1 ) {
                lstSchemes.SelectedIndex = 0;
            }

            optCustom.Checked = ColorSchemes.CurrentScheme.IsCustomScheme;
            // Since both radio buttons share a panel, changing their state raises
            // optSelect_CheckedChanged, which swaps the visible editor and previews.
            optSelect.Checked = !optCustom.Checked;
        }

        private void optSelect_CheckedChanged ( object sender, EventArgs e ) {
            lstSchemes.Visible = optSelect.Checked;
            this.ctlCustomScheme.Visible = !optSelect.Checked;

            // Calling the list handler re-checks the selection, sets the buttons and previews it;
            // in custom mode both buttons are simply enabled.
            if (optSelect.Checked) {
                lstSchemes_SelectedIndexChanged( null, null );
            }
            else {
                btnApply.Enabled = true;
                btnRestore.Enabled = true;
            }
        }

        private void btnRestore_Click ( object sender, EventArgs e ) {
            // Drops any unapplied preview by resyncing the controls to CurrentScheme and
            // repainting Parent with it.
            InitializeColorScheme( );
            ColorSchemes.CurrentScheme.ApplyToControl( Parent );
        }

        private void btnApply_Click ( object sender, EventArgs e ) {
            ColorScheme cs;

            if ( !optCustom.Checked ){
                ColorScheme sc = ColorSchemes.FromID( lstSchemes.SelectedIndex );
                cs = sc.CreateCopy( );
            }
            else{
                cs = ctlCustomScheme.csInEdit.CreateCopy( );
            }

            ColorSchemes.CurrentScheme = cs;
            ColorSchemes.CurrentScheme.ApplyToControl( Parent );

            //更改MenuStrip与ToolStrip颜色
            Program.MainFrame.ApplyColorScheme( ColorSchemes.CurrentScheme );

            // Resync runs after CurrentScheme changes so the list and radio buttons reflect the
            // scheme just applied.
            InitializeColorScheme( );

            MessageBox.Show( ElviTor.Properties.Resources.Msg_Color_Scheme_Applyied,"W.QQku2Ow&IqgnPk$t^2",MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );

            // The loop stops at the control whose parent is a Form, or at the root; the window
            // closes only when that control is itself a Form.
            Control p = Parent;
            while ( p.Parent != null && !(p.Parent is Form) ) {
                p = p.Parent;
            }

            Form form = p as Form;
            if ( form != null ) {
                form.Close( );
            }
        }

        private void lstSchemes_SelectedIndexChanged ( object sender, EventArgs e ) {
            // An index of -1 means nothing is selected, so Apply and Restore are disabled and no
            // preview runs.
            if ( lstSchemes.SelectedIndex == -1 ) {
                btnApply.Enabled = false;
                btnRestore.Enabled = false;
            }
            else {
                btnApply.Enabled = true;
                btnRestore.Enabled = true;
                Preview( );
            }
        }

        /// <summary>
        /// Paints Parent with the scheme currently shown in the viewer, without copying it or
        /// changing CurrentScheme; Restore reverts it.
        /// </summary>
        public void Preview ( ) {
            ColorScheme cs;

            if ( optCustom.Checked ){
                cs = ctlCustomScheme.csInEdit;
            }
            else{
                cs = ColorSchemes.FromID( lstSchemes.SelectedIndex );
            }

            cs.ApplyToControl( Parent );
        }
        public void WyzColor_W ( object sender, EventArgs e ){
            hideColor_WYZ = "w";
        }
        public void WyzColor_Y ( object sender, EventArgs e ){
            hideColor_WYZ += "y";
        }
        public void WyzColor_Z ( object sender, EventArgs e ){
            hideColor_WYZ += "z";
        }
        /// <summary>
        /// For example, W,Y,Z,1 builds "wyz1" and loads WYZ1; W,Y,1 builds "wy1", which matches
        /// nothing until W resets the buffer.
        /// </summary>
        public void WyzColor_1 ( object sender, EventArgs e ){
            hideColor_WYZ += "1";
            if ( hideColor_WYZ == "wyz1" ){
                optCustom.Checked = true;
                ctlCustomScheme.csInEdit = ColorSchemes.WYZ1;
                ctlCustomScheme.csInEdit.ApplyToControl( Parent );
            }
        }
        public void WyzColor_2 ( object sender, EventArgs e ){
            hideColor_WYZ += "2";
            if ( hideColor_WYZ == "wyz2" ){
                optCustom.Checked = true;
                ctlCustomScheme.csInEdit = ColorSchemes.WYZ2;
                ctlCustomScheme.csInEdit.ApplyToControl( Parent );
            }
        }
        #endregion
        #region "快捷键"
        /// <summary>
        /// Both the digit row and the keypad digits are registered, so either one completes the
        /// hidden sequence.
        /// </summary>
        protected override void RegistAccelerator ( ) {
            AddKey( btnApply, Keys.A, btnApply_Click );
            AddKey( btnRestore, Keys.R, btnRestore_Click );
            AddKey( this, Keys.W, WyzColor_W );
            AddKey( this, Keys.Y, WyzColor_Y );
            AddKey( this, Keys.Z, WyzColor_Z ); 
            AddKey( this, Keys.NumPad1, WyzColor_1 );
            AddKey( this, Keys.D1, WyzColor_1 );
            AddKey( this, Keys.NumPad2, WyzColor_2 );
            AddKey( this, Keys.D2, WyzColor_2 );
        }
        #endregion

    }
}
