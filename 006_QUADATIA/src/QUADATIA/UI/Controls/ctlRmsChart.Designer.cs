namespace QUADATIA.UI.Controls
{
    partial class ctlRmsChart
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevous = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.Black;
            this.lbTitle.Location = new System.Drawing.Point(27, 206);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(152, 25);
            this.lbTitle.Text = "XYH分布图";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.btnNext.Location = new System.Drawing.Point(178, 206);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(25, 25);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevous
            // 
            this.btnPrevous.BackColor = System.Drawing.Color.Silver;
            this.btnPrevous.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.btnPrevous.Location = new System.Drawing.Point(3, 206);
            this.btnPrevous.Name = "btnPrevous";
            this.btnPrevous.Size = new System.Drawing.Size(25, 25);
            this.btnPrevous.TabIndex = 5;
            this.btnPrevous.Text = "<";
            this.btnPrevous.Click += new System.EventHandler(this.btnPrevous_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = System.Drawing.Color.Silver;
            this.btnZoomIn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.btnZoomIn.Location = new System.Drawing.Point(178, 3);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(25, 25);
            this.btnZoomIn.TabIndex = 5;
            this.btnZoomIn.Text = "+";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.BackColor = System.Drawing.Color.Silver;
            this.btnZoomOut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.btnZoomOut.Location = new System.Drawing.Point(178, 34);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(25, 25);
            this.btnZoomOut.TabIndex = 5;
            this.btnZoomOut.Text = "-";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // ctlRmsChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnZoomOut);
            this.Controls.Add(this.btnZoomIn);
            this.Controls.Add(this.btnPrevous);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lbTitle);
            this.Name = "ctlRmsChart";
            this.Size = new System.Drawing.Size(206, 234);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
