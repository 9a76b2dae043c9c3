namespace ElviTor
{
    partial class ctl_gps_Navigation
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_gps_Navigation));
            this.labelUTC = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.lbY = new System.Windows.Forms.Label();
            this.lbX = new System.Windows.Forms.Label();
            this.labelAzi = new System.Windows.Forms.Label();
            this.btSpeed = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPostion = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.button2 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonSyncTime = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btResetAntenna = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btResetRTK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbRefDistance = new System.Windows.Forms.Label();
            this.buttonBaseLine = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.lbSolutiontype = new System.Windows.Forms.Label();
            this.lbGlonass = new System.Windows.Forms.Label();
            this.lbH = new System.Windows.Forms.Label();
            this.lbDh = new System.Windows.Forms.Label();
            this.lbDy = new System.Windows.Forms.Label();
            this.lbDx = new System.Windows.Forms.Label();
            this.btnConnectNet = new QUADATIA.UI.Controls.ImageButton();
            this.btnDisConnectNet = new QUADATIA.UI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // labelUTC
            // 
            resources.ApplyResources(this.labelUTC, "labelUTC");
            this.labelUTC.Name = "labelUTC";
            // 
            // labelSpeed
            // 
            resources.ApplyResources(this.labelSpeed, "labelSpeed");
            this.labelSpeed.Name = "labelSpeed";
            // 
            // lbY
            // 
            resources.ApplyResources(this.lbY, "lbY");
            this.lbY.Name = "lbY";
            // 
            // lbX
            // 
            resources.ApplyResources(this.lbX, "lbX");
            this.lbX.Name = "lbX";
            // 
            // labelAzi
            // 
            resources.ApplyResources(this.labelAzi, "labelAzi");
            this.labelAzi.Name = "labelAzi";
            // 
            // btSpeed
            // 
            this.btSpeed.AsSwitch = false;
            this.btSpeed.ButtonBackground = null;
            this.btSpeed.ButtonBorder = true;
            this.btSpeed.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSpeed.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSpeed.ButtonBorderWidth = 1;
            this.btSpeed.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSpeed.ButtonTransparanceBackground = true;
            this.btSpeed.Checked = false;
            this.btSpeed.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSpeed.FlatApperance = true;
            resources.ApplyResources(this.btSpeed, "btSpeed");
            this.btSpeed.Name = "btSpeed";
            // 
            // btPostion
            // 
            this.btPostion.AsSwitch = false;
            this.btPostion.ButtonBackground = null;
            this.btPostion.ButtonBorder = true;
            this.btPostion.ButtonBorderColor = System.Drawing.Color.Black;
            this.btPostion.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPostion.ButtonBorderWidth = 1;
            this.btPostion.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPostion.ButtonTransparanceBackground = true;
            this.btPostion.Checked = false;
            this.btPostion.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPostion.FlatApperance = false;
            resources.ApplyResources(this.btPostion, "btPostion");
            this.btPostion.Name = "btPostion";
            this.btPostion.Click += new System.EventHandler(this.btPostion_Click);
            // 
            // button2
            // 
            this.button2.AsSwitch = false;
            this.button2.ButtonBackground = null;
            this.button2.ButtonBorder = true;
            this.button2.ButtonBorderColor = System.Drawing.Color.Black;
            this.button2.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.button2.ButtonBorderWidth = 1;
            this.button2.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.button2.ButtonTransparanceBackground = true;
            this.button2.Checked = false;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button2.FlatApperance = true;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // buttonSyncTime
            // 
            this.buttonSyncTime.AsSwitch = false;
            this.buttonSyncTime.ButtonBackground = null;
            this.buttonSyncTime.ButtonBorder = true;
            this.buttonSyncTime.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonSyncTime.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSyncTime.ButtonBorderWidth = 1;
            this.buttonSyncTime.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSyncTime.ButtonTransparanceBackground = true;
            this.buttonSyncTime.Checked = false;
            this.buttonSyncTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSyncTime.FlatApperance = false;
            resources.ApplyResources(this.buttonSyncTime, "buttonSyncTime");
            this.buttonSyncTime.Name = "buttonSyncTime";
            this.buttonSyncTime.Click += new System.EventHandler(this.buttonSyncTime_Click);
            // 
            // btResetAntenna
            // 
            this.btResetAntenna.AsSwitch = false;
            this.btResetAntenna.ButtonBackground = null;
            this.btResetAntenna.ButtonBorder = true;
            this.btResetAntenna.ButtonBorderColor = System.Drawing.Color.Black;
            this.btResetAntenna.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btResetAntenna.ButtonBorderWidth = 1;
            this.btResetAntenna.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btResetAntenna.ButtonTransparanceBackground = true;
            this.btResetAntenna.Checked = false;
            this.btResetAntenna.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btResetAntenna.FlatApperance = false;
            resources.ApplyResources(this.btResetAntenna, "btResetAntenna");
            this.btResetAntenna.Name = "btResetAntenna";
            this.btResetAntenna.Click += new System.EventHandler(this.btResetAntenna_Click);
            // 
            // btResetRTK
            // 
            this.btResetRTK.AsSwitch = false;
            this.btResetRTK.ButtonBackground = null;
            this.btResetRTK.ButtonBorder = true;
            this.btResetRTK.ButtonBorderColor = System.Drawing.Color.Black;
            this.btResetRTK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btResetRTK.ButtonBorderWidth = 1;
            this.btResetRTK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btResetRTK.ButtonTransparanceBackground = true;
            this.btResetRTK.Checked = false;
            this.btResetRTK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btResetRTK.FlatApperance = false;
            resources.ApplyResources(this.btResetRTK, "btResetRTK");
            this.btResetRTK.Name = "btResetRTK";
            this.btResetRTK.Click += new System.EventHandler(this.btResetRTK_Click);
            // 
            // lbRefDistance
            // 
            resources.ApplyResources(this.lbRefDistance, "lbRefDistance");
            this.lbRefDistance.Name = "lbRefDistance";
            // 
            // buttonBaseLine
            // 
            this.buttonBaseLine.AsSwitch = false;
            this.buttonBaseLine.ButtonBackground = null;
            this.buttonBaseLine.ButtonBorder = true;
            this.buttonBaseLine.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonBaseLine.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonBaseLine.ButtonBorderWidth = 1;
            this.buttonBaseLine.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonBaseLine.ButtonTransparanceBackground = true;
            this.buttonBaseLine.Checked = false;
            this.buttonBaseLine.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBaseLine.FlatApperance = true;
            resources.ApplyResources(this.buttonBaseLine, "buttonBaseLine");
            this.buttonBaseLine.Name = "buttonBaseLine";
            this.buttonBaseLine.Click += new System.EventHandler(this.buttonBaseLine_Click);
            // 
            // QUADATIAButton1
            // 
            this.QUADATIAButton1.AsSwitch = false;
            this.QUADATIAButton1.ButtonBackground = null;
            this.QUADATIAButton1.ButtonBorder = true;
            this.QUADATIAButton1.ButtonBorderColor = System.Drawing.Color.Black;
            this.QUADATIAButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton1.ButtonBorderWidth = 1;
            this.QUADATIAButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton1.ButtonTransparanceBackground = true;
            this.QUADATIAButton1.Checked = false;
            this.QUADATIAButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.QUADATIAButton1.FlatApperance = true;
            resources.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
            this.QUADATIAButton1.Name = "QUADATIAButton1";
            // 
            // lbSolutiontype
            // 
            resources.ApplyResources(this.lbSolutiontype, "lbSolutiontype");
            this.lbSolutiontype.Name = "lbSolutiontype";
            // 
            // lbGlonass
            // 
            resources.ApplyResources(this.lbGlonass, "lbGlonass");
            this.lbGlonass.Name = "lbGlonass";
            // 
            // lbH
            // 
            resources.ApplyResources(this.lbH, "lbH");
            this.lbH.Name = "lbH";
            // 
            // lbDh
            // 
            resources.ApplyResources(this.lbDh, "lbDh");
            this.lbDh.Name = "lbDh";
            // 
            // lbDy
            // 
            resources.ApplyResources(this.lbDy, "lbDy");
            this.lbDy.Name = "lbDy";
            // 
            // lbDx
            // 
            resources.ApplyResources(this.lbDx, "lbDx");
            this.lbDx.Name = "lbDx";
            // 
            // btnConnectNet
            // 
            this.btnConnectNet.BorderColor = System.Drawing.Color.Black;
            this.btnConnectNet.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnConnectNet.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnConnectNet.ChangeCheckWhenClick = true;
            this.btnConnectNet.Checked = false;
            this.btnConnectNet.DrawFocusLine = true;
            resources.ApplyResources(this.btnConnectNet, "btnConnectNet");
            this.btnConnectNet.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnConnectNet.ImageDisabled = null;
            this.btnConnectNet.ImageEnabled = null;
            this.btnConnectNet.ImageSize = new System.Drawing.Size(0, 0);
            this.btnConnectNet.IsCheckButton = false;
            this.btnConnectNet.MoveText = true;
            this.btnConnectNet.Name = "btnConnectNet";
            this.btnConnectNet.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnConnectNet.Space = 2;
            this.btnConnectNet.TransparenceImage = false;
            this.btnConnectNet.Click += new System.EventHandler(this.btnConnectNet_Click);
            // 
            // btnDisConnectNet
            // 
            this.btnDisConnectNet.BorderColor = System.Drawing.Color.Black;
            this.btnDisConnectNet.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDisConnectNet.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnDisConnectNet.ChangeCheckWhenClick = true;
            this.btnDisConnectNet.Checked = false;
            this.btnDisConnectNet.DrawFocusLine = true;
            resources.ApplyResources(this.btnDisConnectNet, "btnDisConnectNet");
            this.btnDisConnectNet.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnDisConnectNet.ImageDisabled = null;
            this.btnDisConnectNet.ImageEnabled = null;
            this.btnDisConnectNet.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDisConnectNet.IsCheckButton = false;
            this.btnDisConnectNet.MoveText = true;
            this.btnDisConnectNet.Name = "btnDisConnectNet";
            this.btnDisConnectNet.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDisConnectNet.Space = 2;
            this.btnDisConnectNet.TransparenceImage = false;
            this.btnDisConnectNet.Click += new System.EventHandler(this.btnDisConnectNet_Click);
            // 
            // ctl_gps_Navigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnDisConnectNet);
            this.Controls.Add(this.btnConnectNet);
            this.Controls.Add(this.buttonBaseLine);
            this.Controls.Add(this.lbGlonass);
            this.Controls.Add(this.lbSolutiontype);
            this.Controls.Add(this.labelSpeed);
            this.Controls.Add(this.labelUTC);
            this.Controls.Add(this.btPostion);
            this.Controls.Add(this.buttonSyncTime);
            this.Controls.Add(this.btResetRTK);
            this.Controls.Add(this.btResetAntenna);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.QUADATIAButton1);
            this.Controls.Add(this.btSpeed);
            this.Controls.Add(this.lbX);
            this.Controls.Add(this.labelAzi);
            this.Controls.Add(this.lbRefDistance);
            this.Controls.Add(this.lbDx);
            this.Controls.Add(this.lbDy);
            this.Controls.Add(this.lbDh);
            this.Controls.Add(this.lbH);
            this.Controls.Add(this.lbY);
            this.Name = "ctl_gps_Navigation";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelUTC;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label lbY;
        private System.Windows.Forms.Label lbX;
        private System.Windows.Forms.Label labelAzi;
        private QUADATIA.UI.Controls.QUADATIAButton btSpeed;
        private QUADATIA.UI.Controls.QUADATIAButton btPostion;
        private QUADATIA.UI.Controls.QUADATIAButton button2;
        private QUADATIA.UI.Controls.QUADATIAButton buttonSyncTime;
        private QUADATIA.UI.Controls.QUADATIAButton btResetAntenna;
        private QUADATIA.UI.Controls.QUADATIAButton btResetRTK;
        private System.Windows.Forms.Label lbRefDistance;
        private QUADATIA.UI.Controls.QUADATIAButton buttonBaseLine;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;
        private System.Windows.Forms.Label lbSolutiontype;
        private System.Windows.Forms.Label lbGlonass;
        private System.Windows.Forms.Label lbH;
        private System.Windows.Forms.Label lbDh;
        private System.Windows.Forms.Label lbDy;
        private System.Windows.Forms.Label lbDx;
        private QUADATIA.UI.Controls.ImageButton btnConnectNet;
        private QUADATIA.UI.Controls.ImageButton btnDisConnectNet;
    }
}
