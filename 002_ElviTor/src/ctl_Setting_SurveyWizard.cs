/*
 * User control around a CoordSetCE editor in which the user edits the project's datum name and
 * parameters, with accepted changes written back to ProjectData.PosConvert. The constructor passes
 * the editor its paths and country list, and Initialize and UpdateCtl reload the current datum
 * into it. CloseCheck compares the editor with the project, asks whether to apply unsaved changes,
 * returns false on Cancel and otherwise saves the project. SaveData applies changes without a
 * Cancel choice and deletes the old .sys file of a renamed datum.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;
using System.IO;
using QUADATIA.Win32;
using QUADATIA.CoordSetCE;
using QUADATIA.CoordLib;
using ElviTor.Properties;
using static ElviTor.Document;

namespace ElviTor
{
    public class ctl_Setting_SurveyWizard : UserControlEx, IClosecheckable,SaveData
    {
        private System.ComponentModel.IContainer components;
        private QUADATIA.CoordSetCE.CoordSetCE coordSetCE1;

        public ctl_Setting_SurveyWizard()
        {
            InitializeComponent();
            coordSetCE1.GeoPath = ProjectData.PosConvert .GeoPath;
            coordSetCE1.SysPath = ProjectData.PosConvert.SysPath;
            coordSetCE1.ProjPath = ProjectData.PosConvert.ProjectPath;
            coordSetCE1.ArrayCountry = ProjectData.PosConvert.Countrys;
            coordSetCE1.tempPar = ProjectData.PosConvert.PanTemPar;
                
          
            coordSetCE1.InitControl();
        }


        protected override void Initialize()
        {
            coordSetCE1.tempPar = ProjectData.PosConvert.PanTemPar;
            // A clone, so edits in the editor leave the project's parameters untouched until
            // DirUsePar or SaveData copies them back.
            coordSetCE1.datumPar = (QUADATIADatumPar)ProjectData.PosConvert.PanDatumPar.Clone();
            coordSetCE1.DatumName = ProjectData.PosConvert.DatumName;
            if (EnvironmentSet.isDatumNameReadOnly)
            {
                coordSetCE1.IsReadOnlyDatumName = true;
            }
            else {
                coordSetCE1.IsReadOnlyDatumName = false;
            }
            coordSetCE1.ShowDatum();

        }

        /// <summary>
        /// Refreshes only the geo and project paths, not SysPath or the country list, then reloads
        /// the datum.
        /// </summary>
        public void UpdateCtl()
        {
            coordSetCE1.GeoPath = ProjectData.PosConvert.GeoPath;            
            coordSetCE1.ProjPath = ProjectData.PosConvert.ProjectPath;
            Initialize();
        }

          /// <summary>
          /// Returns true at once while the wizard is ending; otherwise EnterValue moves the
          /// editor's inputs into its fields before any comparison.
          /// </summary>
          public bool CloseCheck()
        {
              if (EnvironmentSet.IsEndWizard) 
              {
                  return true;
              }
            coordSetCE1.EnterValue();
            // A different XY grid file copies only the grid references into the project's current
            // parameters, ahead of the full datum checks below.
            if (ProjectData.PosConvert.PanDatumPar.XYGridFile != coordSetCE1.datumPar.XYGridFile)
            {
                try
                {
                    ProjectData.PosConvert.PanDatumPar.pXYGrid = coordSetCE1.datumPar.pXYGrid;
                    ProjectData.PosConvert.PanDatumPar.pHFixGrid = coordSetCE1.datumPar.pHFixGrid;
                }
                catch
                {
                    MessageBox.Show("Grid file error.");
                
                }
            }
             
             DialogResult  result;
             // The name check and the parameter check run separately, so a single close can prompt
             // twice. Values the editor has already saved are applied without a prompt; Yes
             // applies them only if the save succeeds; No keeps the project's values; Cancel keeps
             // the page open.
             if (ProjectData.PosConvert.DatumName != coordSetCE1.DatumName)
             {                
                 
                 if (coordSetCE1.IsSaved)
                 {
                     DirUsePar();
                     frmProject.UpdatePointLib();
                 }
                 else 
                 {
                     result = MessageBox.Show(Resources.TXT_SETTING_SURVEY_NAME, Resources.TXT_SOFTWARE_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                     switch (result)
                     {
                         case DialogResult.Yes:
                             if (coordSetCE1.SaveDatumWithoutCheck())
                             {
                                 DirUsePar();
                                 frmProject.UpdatePointLib();
                             }
                             break;
                        
                         case DialogResult.Cancel:
                            return false;
                            
                         default:
                             break;
                     }
                 }
             }

             // Runs after the name check, so it compares against parameters that DirUsePar may
             // have just copied in.
             if (coordSetCE1.datumPar != ProjectData.PosConvert.PanDatumPar)
             {
                 
                 if (coordSetCE1.IsSaved)
                 {
                     DirUsePar();
                     frmProject.UpdatePointLib();
                 }
                 else
                 {
                     result = MessageBox.Show(Resources.TXT_SETTING_SURVEY, Resources.TXT_SOFTWARE_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                     switch (result)
                     {
                         case DialogResult.Yes:
                             if (coordSetCE1.SaveDatumWithoutCheck())
                             {
                                 DirUsePar();
                                 frmProject.UpdatePointLib();
                             }
                             break;
                         
                         case DialogResult.Cancel:
                             return false;
                             
                         default:
                             break;
                     }
                 }

             }

                         
             // Reached on Yes and No alike, so the project file is saved even when nothing
             // changed.
             EnvironmentSet.LastDatumName = ProjectData.PosConvert.DatumName;
             ProjectData.SaveProject();
             return true;
         
        }


        /// <summary>
        /// Copies the name, a clone of the parameters and the temporary parameters from the editor
        /// into the project settings; the clone keeps later edits in the editor out of the project.
        /// </summary>
        private void DirUsePar()
        {           
            ProjectData.PosConvert.DatumName = coordSetCE1.DatumName;
            ProjectData.PosConvert.PanDatumPar = (QUADATIADatumPar)coordSetCE1.datumPar.Clone();
            ProjectData.PosConvert.PanTemPar = coordSetCE1.tempPar;

        }

        #region SaveData 成员

        /// <summary>
        /// Applies the editor's values without a Cancel path and always returns true.
        /// </summary>
        public bool SaveData(ref Object ob)
        {
            if (coordSetCE1.DatumName != ProjectData.PosConvert.DatumName)
            {
                // For an unsaved rename, Yes saves through the editor and deletes the old datum's
                // .sys file in the project folder, while No only takes the new name; after a
                // rename the editor already saved, the old .sys file in the coordParam subfolder
                // is deleted.
                if (!coordSetCE1.IsSaved)
                {
                    DialogResult result = MessageBox.Show(Resources.TxtDatumChange, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        coordSetCE1.SaveDatumWithoutCheck();
                        FileInfo fileTemp = new FileInfo(EnvironmentSet.ProjectPath + "\\" + ProjectData.PosConvert.DatumName + ".sys");
                        if (fileTemp.Exists)
                        {
                            fileTemp.Delete();
                        }
                    }
                }
                else 
                {
                    FileInfo fileTemp = new FileInfo(EnvironmentSet.ProjectPath + @"\coordParam\" + ProjectData.PosConvert.DatumName + ".sys");
                    if (fileTemp.Exists)
                    {
                        fileTemp.Delete();
                    }
                }
                // Set after the deletions so that their paths are built from the old name.
                ProjectData.PosConvert.DatumName = coordSetCE1.DatumName;
            }


            // Changed parameters are saved and copied back without asking; the point library is
            // refreshed only when EnvironmentSet.updataPointLib is set.
            if (coordSetCE1.datumPar != ProjectData.PosConvert.PanDatumPar)
            {
                coordSetCE1.SaveDatumWithoutCheck();
                ProjectData.PosConvert.DatumName = coordSetCE1.DatumName;
                ProjectData.PosConvert.PanDatumPar = (QUADATIADatumPar)coordSetCE1.datumPar.Clone();
                ProjectData.PosConvert.PanTemPar = coordSetCE1.tempPar;
                if (EnvironmentSet.updataPointLib)
                {
                    frmProject.UpdatePointLib();
                }
            }
            return true;

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a single editor filling the 240×262 control.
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
            this.coordSetCE1.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular);
            this.coordSetCE1.GeoPath = "";
            this.coordSetCE1.IsReadOnlyDatumName = false;
            this.coordSetCE1.Location = new System.Drawing.Point(0, 0);
            this.coordSetCE1.Name = "coordSetCE1";
            this.coordSetCE1.ProjPath = "";
            this.coordSetCE1.Size = new System.Drawing.Size(240, 262);
            this.coordSetCE1.SysPath = "";
            this.coordSetCE1.TabIndex = 0;
            // 
            // ctl_Setting_SurveyWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.coordSetCE1);
            this.Name = "ctl_Setting_SurveyWizard";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }



    }


    
}
