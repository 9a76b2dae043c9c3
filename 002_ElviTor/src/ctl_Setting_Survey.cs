/*
 * Hosts a coordinate-system editor control (CoordSetCE) and links it to the project's
 * position-conversion settings. The constructor hands the editor its paths, country list and
 * temporary parameters and calls InitControl. Initialize and UpdateCtl refill the editor with the
 * project's datum name and a clone of its datum parameters, so edits stay in the editor until
 * applied. Save and CloseCheck apply edits through DirUsePar, which writes them back to the
 * project. CloseCheck can also prompt the user and block closing.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;
using QUADATIA.Data;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// 坐标转换设置界面。
    /// </summary>
    public class ctl_Setting_Survey : UserControlEx, IClosecheckable
    {
        private System.ComponentModel.IContainer components;
        private CoordSetCE coordSetCE1;


        public ctl_Setting_Survey()
        {
            InitializeComponent();
            // The editor's data sources are set first, then InitControl is called on them.
            coordSetCE1.GeoPath = Document.ProjectData.PosConvert.GeoPath; 
            coordSetCE1.SysPath = Document.ProjectData.PosConvert.SysPath;
            coordSetCE1.ProjPath = Document.ProjectData.PosConvert.ProjectPath;
            coordSetCE1.ArrayCountry = Document.ProjectData.PosConvert.Countrys;
            coordSetCE1.tempPar = Document.ProjectData.PosConvert.PanTemPar;
            coordSetCE1.InitControl();
        }

        protected override void Initialize()
        {
            // The datum name is made read-only every time the control is initialized.
            if (!this.coordSetCE1.IsReadOnlyDatumName)
                this.coordSetCE1.IsReadOnlyDatumName = true;
            this.coordSetCE1.tempPar = Document.ProjectData.PosConvert.PanTemPar;
            // The editor works on a clone, so CloseCheck can compare the editor's parameters
            // against the project's.
            this.coordSetCE1.datumPar = (QUADATIADatumPar)Document.ProjectData.PosConvert.PanDatumPar.Clone();
            this.coordSetCE1.DatumName = Document.ProjectData.PosConvert.DatumName;
            this.coordSetCE1.ShowDatum();
        }

        /// <summary>
        /// Only the geo and projection paths are refreshed here. The system path and country list
        /// keep their constructor values.
        /// </summary>
        public void UpdateCtl()
        {
            this.coordSetCE1.GeoPath = Document.ProjectData.PosConvert.GeoPath;
            this.coordSetCE1.ProjPath = Document.ProjectData.PosConvert.ProjectPath;
            this.Initialize();
        }

        /// <summary>
        /// With Ischeck true, the editor's input is committed and applied to the project before
        /// saving. With false, only the save runs. Returns the result of SaveDatumWithoutCheck.
        /// </summary>
        public bool Save(bool Ischeck)
        {
            if (Ischeck)
            {
                this.coordSetCE1.EnterValue();
                this.DirUsePar();
            }
            return this.coordSetCE1.SaveDatumWithoutCheck();
        }

        public bool CloseCheck()
        {
            this.coordSetCE1.EnterValue();
            // Grid objects are copied only when the grid file names differ. If copying throws, a
            // message is shown and closing goes on.
            if (Document.ProjectData.PosConvert.PanDatumPar.XYGridFile != this.coordSetCE1.datumPar.XYGridFile)
            {
                try
                {
                    Document.ProjectData.PosConvert.PanDatumPar.pXYGrid = this.coordSetCE1.datumPar.pXYGrid;
                    Document.ProjectData.PosConvert.PanDatumPar.pHFixGrid = this.coordSetCE1.datumPar.pHFixGrid;
                }
                catch
                {
                    MessageBox.Show("XY转换格网文件太大，无法载入至内存，参考格网视为无文件!");
                }
            }
            // Two cases lead to applying changes: the datum name changed, or the name is the same
            // but the parameters differ by the type's != operator.
            if (Document.ProjectData.PosConvert.DatumName != this.coordSetCE1.DatumName)
            {
                // If the editor already saved, the changes are applied without asking and the
                // point library is refreshed. Otherwise the user answers Yes, No or Cancel. Yes
                // applies only if the save succeeds. No keeps the project values and still closes.
                // Cancel returns false to keep the control open.
                if (this.coordSetCE1.IsSaved)
                {
                    this.DirUsePar();
                    frmProject.UpdatePointLib();
                }
                else
                {
                    DialogResult Dr1 = MessageBox.Show(Resources.TXT_SETTING_SURVEY_NAME, Resources.TXT_SOFTWARE_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    switch (Dr1)
                    {
                        case DialogResult.Yes:
                            if (this.coordSetCE1.SaveDatumWithoutCheck())
                            {
                                this.DirUsePar();
                                frmProject.UpdatePointLib();
                            }
                            break;
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                            return false;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Reached only when the datum name is unchanged.
                if (this.coordSetCE1.datumPar != Document.ProjectData.PosConvert.PanDatumPar)
                {
                    if (this.coordSetCE1.IsSaved)
                    {
                        this.DirUsePar();
                        frmProject.UpdatePointLib();
                    }
                    else
                    {
                        DialogResult Dr1 = MessageBox.Show(Resources.TXT_SETTING_SURVEY, Resources.TXT_SOFTWARE_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        switch (Dr1)
                        {
                            case DialogResult.Yes:
                                if (this.coordSetCE1.SaveDatumWithoutCheck())
                                {
                                    this.DirUsePar();
                                    frmProject.UpdatePointLib();
                                }
                                break;
                            case DialogResult.No:
                                break;
                            case DialogResult.Cancel:
                                return false;
                            default:
                                break;
                        }
                    }
                }
            }
            // Runs on every path except Cancel. It records the current datum name and saves the
            // project even when nothing changed.
            Document.EnvironmentSet.LastDatumName = Document.ProjectData.PosConvert.DatumName;
            Document.ProjectData.SaveProject();
            return true;
        }

        /// <summary>
        /// Copies the editor's datum name, a clone of its parameters and its temporary parameters
        /// into the project. The XYH display flag is true when PPs.Lo is zero or more, so Lo = -1
        /// turns it off.
        /// </summary>
        private void DirUsePar()
        {
            Document.ProjectData.PosConvert.DatumName = this.coordSetCE1.DatumName;
            Document.ProjectData.PosConvert.PanDatumPar = (QUADATIADatumPar)this.coordSetCE1.datumPar.Clone();
            Document.ProjectData.PosConvert.PanTemPar = this.coordSetCE1.tempPar;
            Document.SurveySet.IsShowXYH = HDPoint.Isxyh = Document.ProjectData.PosConvert.PanDatumPar.PPs.Lo >= 0d;
        }

        private void Button_Ok_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.coordSetCE1 = new QUADATIA.CoordSetCE.CoordSetCE();
            this.SuspendLayout();
            // 
            // coordSetCE1
            // 
            this.coordSetCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coordSetCE1.DatumName = "";
            this.coordSetCE1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coordSetCE1.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular);
            this.coordSetCE1.GeoPath = "";
            this.coordSetCE1.Location = new System.Drawing.Point(0, 0);
            this.coordSetCE1.Name = "coordSetCE1";
            this.coordSetCE1.ProjPath = "";
            this.coordSetCE1.Size = new System.Drawing.Size(240, 293);
            this.coordSetCE1.SysPath = "";
            this.coordSetCE1.TabIndex = 0;
            // 
            // ctl_Setting_Survey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.coordSetCE1);
            this.Name = "ctl_Setting_Survey";
            this.Size = new System.Drawing.Size(240, 293);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
