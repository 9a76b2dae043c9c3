/*
 * Shows and drives a receiver's static recording. Initialize reads the current interval, elevation
 * mask and recording state through Document.Gps.QuadatiaCmd into the text boxes and the button.
 * btnSetStatic_Click then either stops recording or validates the inputs, sends interval and mask,
 * and starts recording with antenna height and file name. The button's Checked flag is the state
 * that chooses start or stop, and only the results of those calls change it, since
 * ChangeCheckWhenClick is false.
 */
namespace ElviTor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;

    public class ctlSetStatic : QUADATIA.UI.Controls.UserControlEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.QUADATIATextBox tbInterval;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCutOff;
        private QUADATIA.UI.Controls.QUADATIATextBox tbFileName;
        private QUADATIA.UI.Controls.ImageButton btnSetStatic;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAntH;
        private System.Windows.Forms.Label label3;

        public ctlSetStatic()
        {
            this.InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Both start at zero and are filled by reference; whatever values come back are shown
            // unchanged.
            int timeMode = 0;
            int elvMask = 0;
            Document.Gps.QuadatiaCmd.Static_GetStatic(ref timeMode, ref elvMask);
            this.tbInterval.data = timeMode;
            this.tbCutOff.data = elvMask;
            DateTime dateTime = new DateTime();
            string fileName = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32496);
            uint fileSize = 0;
            uint durationS = 0;
            bool isRecording = false;
            // The preset file name is overwritten by the state query; dateTime, fileSize and
            // durationS are read but not displayed.
            Document.Gps.QuadatiaCmd.Static_RecordingState(ref fileName, ref dateTime, ref fileSize, ref durationS, ref isRecording);
            this.tbFileName.Text = fileName;
            // Checked mirrors the recording flag so that the next click takes the stop branch
            // instead of starting again.
            this.btnSetStatic.Checked = isRecording;
            if (isRecording)
            {
                this.btnSetStatic.Text = Properties.Resources.txt_Static_Stop;
            }
            else
            {
                this.btnSetStatic.Text = Properties.Resources.Txt_Static_Start;
            }
            // Antenna height is reset to a preset text on every Initialize rather than read back
            // from the receiver.
            this.tbAntH.Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32514);
        }

        private void btnSetStatic_Click(object sender, EventArgs e)
        {
            // Unchecked means not recording, so this is the start path.
            if (!this.btnSetStatic.Checked)
            {
                // Cut-off and interval must be non-empty and above zero, while antenna height may
                // be zero but not negative; any failure shows one message and sends nothing.
                if ((((this.tbCutOff.Text.Length == 0) || (this.tbCutOff.data <= 0.0)) || ((this.tbInterval.Text.Length == 0) || (this.tbInterval.data <= 0.0))) || ((this.tbAntH.Text.Length == 0) || (this.tbAntH.data < 0.0)))
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
                else
                {
                    // Interval and mask are sent before starting, and a failure here aborts the
                    // start; the casts truncate, so 1.9 becomes 1.
                    if (!Document.Gps.QuadatiaCmd.Static_SetStatic((int) this.tbInterval.data, (int) this.tbCutOff.data))
                    {
                        MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                    }
                    else
                    {
                        int returnCode = 0;
                        // Antenna height is scaled by 1000 and truncated, so an entry of 1.5 is
                        // sent as 1500.
                        if (Document.Gps.QuadatiaCmd.Static_Start((int) (this.tbAntH.data * 1000.0), this.tbFileName.Text, out returnCode))
                        {
                            // Codes 0 and 5 both count as started; 1, 2 and 3 get their own
                            // messages, and any other code falls through to the generic failure
                            // message.
                            switch (returnCode)
                            {
                                case 0:
                                case 5:
                                    this.btnSetStatic.Checked = true;
                                    this.btnSetStatic.Text = Properties.Resources.txt_Static_Stop;
                                    return;

                                case 1:
                                    MessageBox.Show(Properties.Resources.Msg_Static_WrongMode);
                                    return;

                                case 2:
                                    MessageBox.Show(Properties.Resources.Msg_Static_FileExist);
                                    return;

                                case 3:
                                    MessageBox.Show(Properties.Resources.Msg_Static_ParError);
                                    return;
                            }
                            MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                        }
                    }
                }
            }
            else
            {
                // If stopping fails the button stays checked and no message is shown.
                if (Document.Gps.QuadatiaCmd.Static_Stop())
                {
                    this.btnSetStatic.Checked = false;
                    this.btnSetStatic.Text = Properties.Resources.Txt_Static_Start;
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Labels sit at x=2 and inputs at x=100 in rows 26 pixels apart, with the button below
        /// them at y=110.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSetStatic));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbInterval = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbCutOff = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbFileName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btnSetStatic = new QUADATIA.UI.Controls.ImageButton();
            this.tbAntH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32520));
            this.label1.Location = new System.Drawing.Point(2, 6);
            this.label1.Size = new System.Drawing.Size(96, 18);
            this.label1.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32536);
            resources.ApplyResources(this.label2, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32552));
            this.label2.Location = new System.Drawing.Point(2, 32);
            this.label2.Size = new System.Drawing.Size(96, 18);
            this.label2.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32568);
            resources.ApplyResources(this.label4, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32584));
            this.label4.Location = new System.Drawing.Point(2, 58);
            this.label4.Size = new System.Drawing.Size(96, 18);
            this.label4.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32600);
            resources.ApplyResources(this.tbInterval, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32616));
            this.tbInterval.Location = new System.Drawing.Point(100, 4);
            this.tbInterval.Size = new System.Drawing.Size(136, 20);
            this.tbInterval.CaptionText = "";
            this.tbInterval.data = 0;
            this.tbInterval.InputType = QUADATIA.UI.InputType.INTEGER;
            this.tbInterval.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32640);
            resources.ApplyResources(this.tbCutOff, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32664));
            this.tbCutOff.Location = new System.Drawing.Point(100, 30);
            this.tbCutOff.Size = new System.Drawing.Size(136, 20);
            this.tbCutOff.CaptionText = "";
            this.tbCutOff.data = 0;
            this.tbCutOff.InputType = QUADATIA.UI.InputType.INTEGER;
            this.tbCutOff.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32684);
            resources.ApplyResources(this.tbFileName, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32704));
            this.tbFileName.Location = new System.Drawing.Point(100, 56);
            this.tbFileName.Size = new System.Drawing.Size(136, 20);
            this.tbFileName.CaptionText = "";
            this.tbFileName.data = 0;
            this.tbFileName.InputType = QUADATIA.UI.InputType.INTEGER;
            this.tbFileName.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32728);
            resources.ApplyResources(this.btnSetStatic, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32752));
            this.btnSetStatic.Location = new System.Drawing.Point(100, 110);
            this.btnSetStatic.Size = new System.Drawing.Size(136, 26);
            this.btnSetStatic.BorderColor = System.Drawing.Color.Black;
            this.btnSetStatic.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnSetStatic.ButtonStyle = ImageButton.ButtonStyleType.TextOnly;
            this.btnSetStatic.ChangeCheckWhenClick = false;
            this.btnSetStatic.Checked = false;
            this.btnSetStatic.DrawFocusLine = true;
            this.btnSetStatic.ImageAlign = ImageButton.Align.MiddleCenter;
            this.btnSetStatic.ImageDisabled = null;
            this.btnSetStatic.ImageEnabled = null;
            this.btnSetStatic.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSetStatic.IsCheckButton = false;
            this.btnSetStatic.MoveText = true;
            this.btnSetStatic.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32780);
            this.btnSetStatic.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSetStatic.Space = 2;
            this.btnSetStatic.TransparenceImage = false;
            this.btnSetStatic.Click += new EventHandler(this.btnSetStatic_Click);
            resources.ApplyResources(this.tbAntH, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32808));
            this.tbAntH.Location = new System.Drawing.Point(100, 82);
            this.tbAntH.Size = new System.Drawing.Size(136, 20);
            this.tbAntH.CaptionText = "";
            this.tbAntH.data = 0;
            this.tbAntH.InputType = QUADATIA.UI.InputType.INTEGER;
            this.tbAntH.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32824);
            resources.ApplyResources(this.label3, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32840));
            this.label3.Location = new System.Drawing.Point(2, 84);
            this.label3.Size = new System.Drawing.Size(96, 18);
            this.label3.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32856);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32872));
            this.Size = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnSetStatic);
            this.Controls.Add(this.tbCutOff);
            this.Controls.Add(this.tbAntH);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.tbInterval);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32886);
            this.ResumeLayout(false);
        }
    }
}
