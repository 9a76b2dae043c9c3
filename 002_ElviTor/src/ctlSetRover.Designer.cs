namespace ElviTor
{
    partial class ctlSetRover
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSetRover));
            this.buttonSetRover = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelControl = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.buttonDifference = new QUADATIA.UI.Controls.ImageButton();
            this.buttonDataLink = new QUADATIA.UI.Controls.ImageButton();
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSetRover
            // 
            resources.ApplyResources(this.buttonSetRover, "buttonSetRover");
            this.buttonSetRover.AsSwitch = false;
            this.buttonSetRover.ButtonBackground = null;
            this.buttonSetRover.ButtonBorder = true;
            this.buttonSetRover.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonSetRover.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSetRover.ButtonBorderWidth = 1;
            this.buttonSetRover.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSetRover.ButtonTransparanceBackground = true;
            this.buttonSetRover.Checked = false;
            this.buttonSetRover.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSetRover.FlatApperance = false;
            this.buttonSetRover.Name = "buttonSetRover";
            this.buttonSetRover.Click += new System.EventHandler(this.buttonSetRover_Click);
            // 
            // panelControl
            // 
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.BoardColor = System.Drawing.Color.Black;
            this.panelControl.BoardLine = true;
            this.panelControl.Controls.Add(this.buttonDifference);
            this.panelControl.Controls.Add(this.buttonDataLink);
            this.panelControl.Controls.Add(this.buttonSetRover);
            this.panelControl.Name = "panelControl";
            // 
            // buttonDifference
            // 
            resources.ApplyResources(this.buttonDifference, "buttonDifference");
            this.buttonDifference.BorderColor = System.Drawing.Color.Black;
            this.buttonDifference.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonDifference.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonDifference.ChangeCheckWhenClick = false;
            this.buttonDifference.Checked = false;
            this.buttonDifference.DrawFocusLine = false;
            this.buttonDifference.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
            this.buttonDifference.ImageDisabled = null;
            this.buttonDifference.ImageEnabled = null;
            this.buttonDifference.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDifference.IsCheckButton = true;
            this.buttonDifference.MoveText = true;
            this.buttonDifference.Name = "buttonDifference";
            this.buttonDifference.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonDifference.Space = 2;
            this.buttonDifference.TransparenceImage = false;
            this.buttonDifference.Click += new System.EventHandler(this.buttonDifference_Click);
            // 
            // buttonDataLink
            // 
            resources.ApplyResources(this.buttonDataLink, "buttonDataLink");
            this.buttonDataLink.BorderColor = System.Drawing.Color.Black;
            this.buttonDataLink.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonDataLink.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonDataLink.ChangeCheckWhenClick = false;
            this.buttonDataLink.Checked = true;
            this.buttonDataLink.DrawFocusLine = false;
            this.buttonDataLink.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
            this.buttonDataLink.ImageDisabled = null;
            this.buttonDataLink.ImageEnabled = null;
            this.buttonDataLink.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDataLink.IsCheckButton = true;
            this.buttonDataLink.MoveText = true;
            this.buttonDataLink.Name = "buttonDataLink";
            this.buttonDataLink.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonDataLink.Space = 2;
            this.buttonDataLink.TransparenceImage = false;
            this.buttonDataLink.Click += new System.EventHandler(this.buttonDataLink_Click);
            // 
            // ctlSetRover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControl);
            this.Name = "ctlSetRover";
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QUADATIA.UI.Controls.QUADATIAButton buttonSetRover;
        private QUADATIA.UI.Controls.PanelEx panelControl;
        private QUADATIA.UI.Controls.ImageButton buttonDifference;
        private QUADATIA.UI.Controls.ImageButton buttonDataLink;
    }
}
