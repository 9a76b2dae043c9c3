namespace QUADATIA.CommunicationLibrary
{
    partial class frmTestDallaRia
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picOEM = new System.Windows.Forms.PictureBox();
            this.picVer = new System.Windows.Forms.PictureBox();
            this.picReg = new System.Windows.Forms.PictureBox();
            this.picID = new System.Windows.Forms.PictureBox();
            this.picExt = new System.Windows.Forms.PictureBox();
            this.picDatalink = new System.Windows.Forms.PictureBox();
            this.picCancel = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picOEM
            // 
            this.picOEM.Location = new System.Drawing.Point(4, 58);
            this.picOEM.Name = "picOEM";
            this.picOEM.Size = new System.Drawing.Size(32, 5);
            // 
            // picVer
            // 
            this.picVer.Location = new System.Drawing.Point(40, 58);
            this.picVer.Name = "picVer";
            this.picVer.Size = new System.Drawing.Size(32, 5);
            // 
            // picReg
            // 
            this.picReg.Location = new System.Drawing.Point(76, 58);
            this.picReg.Name = "picReg";
            this.picReg.Size = new System.Drawing.Size(32, 5);
            // 
            // picID
            // 
            this.picID.Location = new System.Drawing.Point(112, 58);
            this.picID.Name = "picID";
            this.picID.Size = new System.Drawing.Size(32, 5);
            // 
            // picExt
            // 
            this.picExt.Location = new System.Drawing.Point(148, 58);
            this.picExt.Name = "picExt";
            this.picExt.Size = new System.Drawing.Size(32, 5);
            // 
            // picDatalink
            // 
            this.picDatalink.Location = new System.Drawing.Point(184, 58);
            this.picDatalink.Name = "picDatalink";
            this.picDatalink.Size = new System.Drawing.Size(32, 5);
            // 
            // picCancel
            // 
            this.picCancel.Location = new System.Drawing.Point(190, 3);
            this.picCancel.Name = "picCancel";
            this.picCancel.Size = new System.Drawing.Size(26, 26);
            this.picCancel.Tag = "CANCEL";
            this.picCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCancel_MouseMove);
            this.picCancel.Click += new System.EventHandler(this.picCancel_Click);
            this.picCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCancel_MouseDown);
            this.picCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCancel_MouseUp);
            // 
            // frmTestDallaRia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(220, 100);
            this.ControlBox = false;
            this.Controls.Add(this.picCancel);
            this.Controls.Add(this.picDatalink);
            this.Controls.Add(this.picExt);
            this.Controls.Add(this.picID);
            this.Controls.Add(this.picVer);
            this.Controls.Add(this.picReg);
            this.Controls.Add(this.picOEM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmTestDallaRia";
            this.Text = "Test QUADATIA GPS Connectoin";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picOEM;
        private System.Windows.Forms.PictureBox picVer;
        private System.Windows.Forms.PictureBox picReg;
        private System.Windows.Forms.PictureBox picID;
        private System.Windows.Forms.PictureBox picExt;
        private System.Windows.Forms.PictureBox picDatalink;
        private System.Windows.Forms.PictureBox picCancel;
    }
}
