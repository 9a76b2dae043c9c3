/*
 * Shows an about panel whose labels and picture come from the designer resources. The constructor
 * appends the running assembly's version and Program.ReleaseDate to the version and date labels.
 * Initialize does nothing, and Release only defers to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;

namespace ElviTor
{
    /// <summary>
    /// 关于
    /// </summary>
    public class ctl_About : UserControlEx
    {
        #region 属性

        #region 成员
        /// <summary>
        /// Designer container; Dispose calls Release only when this is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private PictureBox pictureBox1;
        private Label lbVer;
        private Label lbUpdate;
        private Label labelCompanyName;
        private Label labelSoftName;
        #endregion

        #endregion

        #region 方法

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ctl_About()
        {
            // The labels must exist before their resource text gets the version and date appended
            // below.
            InitializeComponent();
            //软件版本。
            this.lbVer.Text += Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 5);
            //发布日期。
            this.lbUpdate.Text += Program.ReleaseDate.ToString("D");
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
        }

        #endregion

        #region 释放

        /// <summary>
        /// 释放
        /// </summary>
        protected override void Release()
        {
            // Nothing of this control's own to release.
            base.Release();
        }

        #endregion

        #region 释放资源时调用

        /// <summary>
        /// 释放资源时调用
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Release and container disposal happen only on explicit disposal, not from a
            // finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.Release();
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_About));
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbVer = new System.Windows.Forms.Label();
            this.lbUpdate = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.labelSoftName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // lbVer
            // 
            resources.ApplyResources(this.lbVer, "lbVer");
            this.lbVer.Name = "lbVer";
            // 
            // lbUpdate
            // 
            resources.ApplyResources(this.lbUpdate, "lbUpdate");
            this.lbUpdate.Name = "lbUpdate";
            // 
            // labelCompanyName
            // 
            resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
            this.labelCompanyName.Name = "labelCompanyName";
            // 
            // labelSoftName
            // 
            resources.ApplyResources(this.labelSoftName, "labelSoftName");
            this.labelSoftName.Name = "labelSoftName";
            // 
            // ctl_About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbVer);
            this.Controls.Add(this.lbUpdate);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.labelSoftName);
            this.Name = "ctl_About";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
