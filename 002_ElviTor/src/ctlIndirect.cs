/*
 * A panel of six clickable pictures in which each picture opens its own modal dialog (types A
 * through F). The click handler passes this control to the dialog through Boss, and on an OK
 * result copies the dialog's StpP into RtPoint. RtPoint is the value the control exposes to its
 * owner, and it starts as a fresh HDPoint rather than null. RegistAccelerator binds the digit keys
 * 1 to 5 to the first five pictures, and picBoxF gets no key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class ctlIndirect : QUADATIA.UI.Controls.UserControlEx
    {
        public ctlIndirect()
        {
            InitializeComponent();
            // Callers read an empty point until some dialog is confirmed with OK.
            _rtPoint = new HDPoint();
        }

        private HDPoint _rtPoint;

        public HDPoint RtPoint
        {
            get { return _rtPoint; }
            set { _rtPoint = value; }
        }

        /// <summary>
        /// All six handlers follow this sequence, and only picBoxB's adds a colour-scheme step.
        /// </summary>
        private void picBoxA_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectA elementForm = new frmIndirectA();

            // The wait cursor covers only building the form and is reset before ShowDialog, so the
            // dialog is used with the normal cursor.
            Cursor.Current = Cursors.Default;

            // Boss is assigned before ShowDialog, so the dialog already holds this control while
            // it is open.
            elementForm.Boss = this;

            // Any result other than OK, such as Cancel or closing the window, leaves RtPoint at
            // its previous value.
            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        private void picBoxB_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectB elementForm = new frmIndirectB();

            Cursor.Current = Cursors.Default;

            // The current scheme is applied to the new form before it is shown; the other five
            // dialogs are shown without this call.
            QUADATIA.UI.Controls.ColorSchemes.CurrentScheme.ApplyToControl(elementForm);

            elementForm.Boss = this;

            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        private void picBoxC_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectC elementForm = new frmIndirectC();

            Cursor.Current = Cursors.Default;

            elementForm.Boss = this;

            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        private void picBoxD_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectD elementForm = new frmIndirectD();

            Cursor.Current = Cursors.Default;

            elementForm.Boss = this;

            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        private void picBoxE_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectE elementForm = new frmIndirectE();

            Cursor.Current = Cursors.Default;

            elementForm.Boss = this;

            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        private void picBoxF_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            frmIndirectF elementForm = new frmIndirectF();

            Cursor.Current = Cursors.Default;

            elementForm.Boss = this;

            if (elementForm.ShowDialog() == DialogResult.OK)
            {
                RtPoint = elementForm.StpP;
            }
        }

        /// <summary>
        /// Each AddKey ties a picture, a digit key and that picture's click handler together. The
        /// description is the resource text with the digit character appended, so picBoxC gets the
        /// figure text followed by '3'.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(this.picBoxA, Keys.D1, new EventHandler(this.picBoxA_Click),  ElviTor.Properties.Resources.TxtDescription_Figure + '1');

            AddKey(this.picBoxB, Keys.D2, new EventHandler(this.picBoxB_Click),  ElviTor.Properties.Resources.TxtDescription_Figure + '2');

            AddKey(this.picBoxC, Keys.D3, new EventHandler(this.picBoxC_Click),  ElviTor.Properties.Resources.TxtDescription_Figure + '3');

            AddKey(this.picBoxD, Keys.D4, new EventHandler(this.picBoxD_Click),  ElviTor.Properties.Resources.TxtDescription_Figure + '4');

            AddKey(this.picBoxE, Keys.D5, new EventHandler(this.picBoxE_Click),  ElviTor.Properties.Resources.TxtDescription_Figure + '5');

        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here and the check
            // skips disposing it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlIndirect));
            this.picBoxA = new System.Windows.Forms.PictureBox();
            this.picBoxD = new System.Windows.Forms.PictureBox();
            this.picBoxB = new System.Windows.Forms.PictureBox();
            this.picBoxE = new System.Windows.Forms.PictureBox();
            this.picBoxC = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.picBoxF = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // picBoxA
            // 
            resources.ApplyResources(this.picBoxA, "picBoxA");
            this.picBoxA.Name = "picBoxA";
            this.picBoxA.Click += new System.EventHandler(this.picBoxA_Click);
            // 
            // picBoxD
            // 
            resources.ApplyResources(this.picBoxD, "picBoxD");
            this.picBoxD.Name = "picBoxD";
            this.picBoxD.Click += new System.EventHandler(this.picBoxD_Click);
            // 
            // picBoxB
            // 
            resources.ApplyResources(this.picBoxB, "picBoxB");
            this.picBoxB.Name = "picBoxB";
            this.picBoxB.Click += new System.EventHandler(this.picBoxB_Click);
            // 
            // picBoxE
            // 
            resources.ApplyResources(this.picBoxE, "picBoxE");
            this.picBoxE.Name = "picBoxE";
            this.picBoxE.Click += new System.EventHandler(this.picBoxE_Click);
            // 
            // picBoxC
            // 
            resources.ApplyResources(this.picBoxC, "picBoxC");
            this.picBoxC.Name = "picBoxC";
            this.picBoxC.Click += new System.EventHandler(this.picBoxC_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // picBoxF
            // 
            resources.ApplyResources(this.picBoxF, "picBoxF");
            this.picBoxF.Name = "picBoxF";
            this.picBoxF.Click += new System.EventHandler(this.picBoxF_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ctlIndirect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picBoxC);
            this.Controls.Add(this.picBoxF);
            this.Controls.Add(this.picBoxE);
            this.Controls.Add(this.picBoxB);
            this.Controls.Add(this.picBoxD);
            this.Controls.Add(this.picBoxA);
            this.Name = "ctlIndirect";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private PictureBox picBoxA;
        private PictureBox picBoxD;
        private PictureBox picBoxB;
        private PictureBox picBoxE;
        private PictureBox picBoxC;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private PictureBox picBoxF;
        private Label label7;

    }
}
