namespace ElviTor
{
    partial class ctlSetBase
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSetBase));
            this.panelControl = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.buttonDifference = new QUADATIA.UI.Controls.ImageButton();
            this.buttonDataLink = new QUADATIA.UI.Controls.ImageButton();
            this.buttonPosition = new QUADATIA.UI.Controls.ImageButton();
            this.buttonSetBase = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            this.panelControl.BoardColor = System.Drawing.Color.Black;
            this.panelControl.BoardLine = true;
            this.panelControl.Controls.Add(this.buttonDifference);
            this.panelControl.Controls.Add(this.buttonDataLink);
            this.panelControl.Controls.Add(this.buttonPosition);
            this.panelControl.Controls.Add(this.buttonSetBase);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            // 
            // buttonDifference
            // 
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
            resources.ApplyResources(this.buttonDifference, "buttonDifference");
            this.buttonDifference.MoveText = true;
            this.buttonDifference.Name = "buttonDifference";
            this.buttonDifference.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonDifference.Space = 2;
            this.buttonDifference.TransparenceImage = false;
            this.buttonDifference.Click += new System.EventHandler(this.buttonDifference_Click);
            // 
            // buttonDataLink
            // 
            this.buttonDataLink.BorderColor = System.Drawing.Color.Black;
            this.buttonDataLink.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonDataLink.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonDataLink.ChangeCheckWhenClick = false;
            this.buttonDataLink.Checked = false;
            this.buttonDataLink.DrawFocusLine = false;
            this.buttonDataLink.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
            this.buttonDataLink.ImageDisabled = null;
            this.buttonDataLink.ImageEnabled = null;
            this.buttonDataLink.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDataLink.IsCheckButton = true;
            resources.ApplyResources(this.buttonDataLink, "buttonDataLink");
            this.buttonDataLink.MoveText = true;
            this.buttonDataLink.Name = "buttonDataLink";
            this.buttonDataLink.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonDataLink.Space = 2;
            this.buttonDataLink.TransparenceImage = false;
            this.buttonDataLink.Click += new System.EventHandler(this.buttonDataLink_Click);
            // 
            // buttonPosition
            // 
            this.buttonPosition.BorderColor = System.Drawing.Color.Black;
            this.buttonPosition.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonPosition.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.buttonPosition.ChangeCheckWhenClick = false;
            this.buttonPosition.Checked = true;
            this.buttonPosition.DrawFocusLine = false;
            this.buttonPosition.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
            this.buttonPosition.ImageDisabled = null;
            this.buttonPosition.ImageEnabled = null;
            this.buttonPosition.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPosition.IsCheckButton = true;
            resources.ApplyResources(this.buttonPosition, "buttonPosition");
            this.buttonPosition.MoveText = true;
            this.buttonPosition.Name = "buttonPosition";
            this.buttonPosition.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonPosition.Space = 2;
            this.buttonPosition.TransparenceImage = false;
            this.buttonPosition.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonSetBase
            // 
            this.buttonSetBase.AsSwitch = false;
            this.buttonSetBase.ButtonBackground = null;
            this.buttonSetBase.ButtonBorder = true;
            this.buttonSetBase.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonSetBase.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSetBase.ButtonBorderWidth = 1;
            this.buttonSetBase.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSetBase.ButtonTransparanceBackground = true;
            this.buttonSetBase.Checked = false;
            this.buttonSetBase.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSetBase.FlatApperance = false;
            resources.ApplyResources(this.buttonSetBase, "buttonSetBase");
            this.buttonSetBase.Name = "buttonSetBase";
            this.buttonSetBase.Click += new System.EventHandler(this.buttonSetBase_Click);
            // 
            // ctlSetBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl);
            this.Name = "ctlSetBase";
            resources.ApplyResources(this, "$this");
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private QUADATIA.UI.Controls.QUADATIAButton buttonSetBase;
        private QUADATIA.UI.Controls.PanelEx panelControl;
        private QUADATIA.UI.Controls.ImageButton buttonDataLink;
        private QUADATIA.UI.Controls.ImageButton buttonDifference;
        private QUADATIA.UI.Controls.ImageButton buttonPosition;
    }
}
