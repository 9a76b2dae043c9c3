/*
 * Runs a step-by-step setup wizard as a borderless modal form that shows one page control at a
 * time under a caption bar, with Pre, Next, Finish and close buttons. Each page is created on
 * first use by its property and shown through SwitchControl, which places it, applies the current
 * colour scheme, records it as CurrentControl and sets which navigation buttons show. The button
 * handlers branch on CurrentControl.Name, so each page's Name must equal the string literals used
 * here. Next and Finish first ask the page to save through the SaveData type and stay on the page
 * when that returns false. Wizard state is shared through Document.EnvironmentSet flags that the
 * constructor resets and the handlers read and change.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    public class frmFrameWizard : FormEx
    {
        #region ------------------构造器-------------------  
        /// <summary>
        /// Resets the wizard flags before the first page appears: IsEndWizard goes to true only
        /// through the close button, isSetBase being true sends Next on the GPS information page to
        /// base setup, and RoverMode is set only when the rover page moves on to connection
        /// settings.
        /// </summary>
        public frmFrameWizard()
        {
            InitializeComponent();
            
            Document.EnvironmentSet.isDatumNameReadOnly = true;
            Document.EnvironmentSet.IsEndWizard = false;
            Document.EnvironmentSet.prjNameWizard = string.Empty;
            Document.EnvironmentSet.isSetBase = true;
            Document.EnvironmentSet.RoverMode = false;
            // Keeps the project name that was in effect before the wizard started.
            Document.EnvironmentSet.OldProName = Document.EnvironmentSet.ProjectName;
            Caption = Properties.Resources.TxtCreateProj;
            // The property creates the project page, and SwitchControl adds it and sets
            // CurrentControl, so every handler has a non-null CurrentControl from the start.
            SwitchControl(ctlCreateProject);
        }

        /// <summary>
        /// Hosts one supplied control filling the whole form instead of the wizard pages; a null
        /// control raises NullReferenceException after the designer controls are already built.
        /// </summary>
        private frmFrameWizard(Control ctl)
        {
            InitializeComponent();

            this.innerControl = ctl;

            if (this.innerControl == null)
                throw new NullReferenceException();
            this.Controls.Add(this.innerControl);
            this.innerControl.Show();
            this.innerControl.BringToFront();
            this.innerControl.Dock = DockStyle.Fill;
        }

        protected override void RegistAccelerator()
        {
            // Escape does not close the form directly; it opens the nine-patch dialog, which can
            // then lead into the same confirmation as the close button.
            this.AddKey(this, Keys.Escape, new EventHandler(this.ShowNinePatch));
        }
        #endregion

        #region ------------窗体变量-------------
        private IContainer components;
        private PanelEx panelEx1;
        public QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private Label label7;
        private ImageButton buttonNext;
        private ImageButton buttonFinish;
        private ImageButton buttonPre;
        private Label lableCaption;
        private Label label1;
        private Control innerControl;
        /// <summary>
        /// The page now shown; every button handler picks its action by this control's Name.
        /// </summary>
        private Control _currentControl;

        private ctlCreateProject _ctlCreateProject;
        private ctl_Setting_SurveyWizard _ctlSettingSurveyWizard;
        private QUADATIA.CommunicationLibrary.ctlConnectSet _ctlConnectSet;
        private ctlSetBaseWizard _ctlBase;
        private ctlSetRoverWizard _ctlRover;
        private ctlGpsInformation _ctlGpsInfo;

        #endregion

        #region ------------属性-------------

        public string Caption
        {
            set
            {
                this.lableCaption.Text = value;
            }
        }

        public Control InnerControl
        {
            get { return this.innerControl; }
        }
        
        public Control CurrentControl
        {
            get { return _currentControl; }
            set { _currentControl = value; }
        }

        /// <summary>
        /// Each page property creates its control on first read and returns that instance
        /// afterwards, but SwitchControl replaces _ctlBase and _ctlRover with new instances
        /// whenever those pages are shown.
        /// </summary>
        public ctlSetBaseWizard ctlBase {
            get
            {
                if (_ctlBase == null)
                    _ctlBase = new ctlSetBaseWizard();
                return _ctlBase;
            }
        }

        public ctlSetRoverWizard ctlRover
        {
            get
            {
                if (_ctlRover == null)
                    _ctlRover = new ctlSetRoverWizard();
                return _ctlRover;
            }
        }

        public QUADATIA.CommunicationLibrary.ctlConnectSet ctlConnectSet
        {
            get 
            {
                if (_ctlConnectSet == null)
                    _ctlConnectSet = new QUADATIA.CommunicationLibrary.ctlConnectSet();
                return _ctlConnectSet;
            }
        }

        public ctlGpsInformation ctlGpsInfo
        {
            get 
            {
                if (_ctlGpsInfo == null)
                    _ctlGpsInfo = new ctlGpsInformation();
                return _ctlGpsInfo;
            }

        }

        public ctlCreateProject ctlCreateProject
        {
            get
            {
                if (_ctlCreateProject == null)
                    _ctlCreateProject = new ctlCreateProject();
                return _ctlCreateProject;
            }
        }

        public ctl_Setting_SurveyWizard ctlSettingSurveyWizard
        {
            get
            {
                if (_ctlSettingSurveyWizard == null)
                    _ctlSettingSurveyWizard = new ctl_Setting_SurveyWizard();
                return _ctlSettingSurveyWizard;
            }
        }
        #endregion

        #region ------------WIzard界面操作-------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing); 
        }

        /// <summary>
        /// Builds the caption panel holding the close button and caption label, the Pre, Next and
        /// Finish image buttons and two labels; sizes, positions and texts come from the form's
        /// resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFrameWizard));
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lableCaption = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonNext = new QUADATIA.UI.Controls.ImageButton();
            this.buttonFinish = new QUADATIA.UI.Controls.ImageButton();
            this.buttonPre = new QUADATIA.UI.Controls.ImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "关闭";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            this.panelEx1.Controls.Add(this.btCancel);
            this.panelEx1.Controls.Add(this.lableCaption);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonNext
            // 
            this.buttonNext.BorderColor = System.Drawing.Color.Black;
            this.buttonNext.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonNext.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Xml;
            this.buttonNext.ChangeCheckWhenClick = false;
            this.buttonNext.Checked = false;
            this.buttonNext.DrawFocusLine = false;
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Right;
            this.buttonNext.ImageDisabled = null;
            this.buttonNext.ImageEnabled = null;
            this.buttonNext.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNext.IsCheckButton = true;
            this.buttonNext.MoveText = true;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonNext.Space = 2;
            this.buttonNext.TransparenceImage = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.BorderColor = System.Drawing.Color.Black;
            this.buttonFinish.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFinish.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Xml;
            this.buttonFinish.ChangeCheckWhenClick = false;
            this.buttonFinish.Checked = false;
            this.buttonFinish.DrawFocusLine = false;
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Right;
            this.buttonFinish.ImageDisabled = null;
            this.buttonFinish.ImageEnabled = null;
            this.buttonFinish.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFinish.IsCheckButton = true;
            this.buttonFinish.MoveText = true;
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFinish.Space = 2;
            this.buttonFinish.TransparenceImage = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonPre
            // 
            this.buttonPre.BorderColor = System.Drawing.Color.Black;
            this.buttonPre.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonPre.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Xml;
            this.buttonPre.ChangeCheckWhenClick = false;
            this.buttonPre.Checked = false;
            this.buttonPre.DrawFocusLine = false;
            resources.ApplyResources(this.buttonPre, "buttonPre");
            this.buttonPre.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Right;
            this.buttonPre.ImageDisabled = null;
            this.buttonPre.ImageEnabled = null;
            this.buttonPre.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPre.IsCheckButton = true;
            this.buttonPre.MoveText = true;
            this.buttonPre.Name = "buttonPre";
            this.buttonPre.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonPre.Space = 2;
            this.buttonPre.TransparenceImage = false;
            this.buttonPre.Click += new System.EventHandler(this.buttonPre_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmFrameWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.buttonPre);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmFrameWizard";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Moves forward from the current page: project, then GPS information, then base or rover
        /// setup; base goes on to survey coordinates and connection settings, and rover (after
        /// confirmation) goes to connection settings. Each move happens only after the page saves
        /// without error.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if(CurrentControl.Name == "ctlCreateProject")
            {
                // The page receives the current receiver object by ref and may hand back a
                // different one, which is then installed below.
                object tempGps = Document.Gps;
                if (!(CurrentControl as SaveData).SaveData(ref tempGps))
                    return;

                DialogResult result = DialogResult.Abort;  //用已使用过的枚举变量值(当然，只要枚举中没有相应的值即可，比DialogReuslt.Cancel或DialogResult.None好)
                if (Document.Gps.IsConnected)
                {
                    result = MessageBox.Show(Properties.Resources.TxtReConnect, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2);  //默认是NO
                }
                if (result == DialogResult.Yes)
                    Document.Gps.Close();

                // Abort means no receiver was connected, so no question was asked; Yes means the
                // old connection was just closed. With No, the existing connection is kept and no
                // new receiver is set up.
                if (result == DialogResult.Abort || (result == DialogResult.Yes))      //没有接收机和用户选择允许断开连接
                {
                    // The time handler is detached before the receiver is swapped and attached
                    // again after, so it ends up registered once even when Next is pressed
                    // repeatedly.
                    Document.GpsMsg.Time.GetNewData -= new RealTimeData<DateTime>.GetNewDataHandler(Program.GetTime);

                    Document.EnvironmentSet.Gps = tempGps as DallaRia;
                    Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                    // Copies the saved message mode and hands the receiver the main frame's window
                    // handle as an int before opening it.
                    Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                    Document.Gps.Open(this, new EventHandler(Document.ApplyColor));
                    Document.Gps.TestDallaRia(this, new EventHandler(Document.ApplyColor), true);

                    Document.GpsMsg.Time.GetNewData += new RealTimeData<DateTime>.GetNewDataHandler(Program.GetTime);

                    if (Document.Gps.IsConnected)
                    {
                        Document.EnvironmentSet.SaveConfig();
                        // Config is saved and the four log requests are sent only when the new
                        // receiver actually connected: three RunTime logs and one Static log.
                        RequestLog[] logs = new RequestLog[4]
                        {
                            new  RequestLog(LogData.Gga, LogType.RunTime, 1),
                            new  RequestLog(LogData.Epoch, LogType.RunTime, 1),
                            new  RequestLog(LogData.Heading, LogType.RunTime, 1),
                            new  RequestLog(LogData.Imt, LogType.Static, 1)                      
                        };
                        Document.Analyzer.MixLog(logs);
                    }
                            
                }

                // This check runs whatever the user answered, so after choosing No on a live
                // connection the wizard still moves to GPS information; if nothing is connected,
                // the project page stays.
                if (Document.Gps.IsConnected)
                {
                    Document.EnvironmentSet.UpdateGPSConfig();
                    SwitchControl(ctlGpsInfo);
                    CurrentControl = ctlGpsInfo;
                    Caption = Properties.Resources.TxtGPSInfo;
                }
            }
            else
            {
                // Pages other than the project page get a null object, so they cannot swap the
                // receiver.
                object _temp = null;
                if (!(CurrentControl as SaveData).SaveData(ref _temp))
                    return;

                // No branch matches the connection settings page, so there Next only saves and the
                // page stays.
                if(CurrentControl.Name == "ctlGpsInfo")
                {
                    if (Document.EnvironmentSet.isSetBase)
                    {
                        SwitchControl(ctlBase);
                        CurrentControl = ctlBase;
                        Caption = Properties.Resources.TxtSetBase;
                    }
                    else
                    {
                        SwitchControl(ctlRover);
                        CurrentControl = ctlRover;
                        Caption = Properties.Resources.TxtSetRover;
                    }
                }
                else if (CurrentControl.Name == "ctlSetRoverWizard")
                {
                    // Defaults to Yes; answering No ends the whole wizard instead of going back.
                    if(MessageBox.Show (Properties.Resources.TxtConnectRover,"" , MessageBoxButtons.YesNo, MessageBoxIcon.Question ,
                            MessageBoxDefaultButton.Button1) ==DialogResult.No)
                    {
                        this.Close();
                        return;
                    }

                    // RoverMode is read later by Pre on the connection page to return here rather
                    // than to survey settings.
                    Document.EnvironmentSet.RoverMode = true;
                    if(Document.Gps.IsConnected)
                        Document.Gps.Close();

                    SwitchControl(ctlConnectSet);
                    CurrentControl = ctlConnectSet;
                    Caption = Properties.Resources.TxtConnectConfig;
                }
                else if (CurrentControl.Name == "ctl_Setting_SurveyWizard")
                {
                    // The wait cursor covers building and laying out the next page.
                    Cursor.Current = Cursors.WaitCursor;
                    SwitchControl(ctlConnectSet);
                    Caption = Properties.Resources.TxtConnectConfig;
                    CurrentControl = ctlConnectSet;
                    Cursor.Current = Cursors.Default;
                }
                else if (CurrentControl.Name == "ctlSetBaseWizard")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    SwitchControl(ctlSettingSurveyWizard);
                    Caption = Properties.Resources.TxtCoord;
                    CurrentControl = ctlSettingSurveyWizard;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Finish saves the current page and closes only if the save succeeds; it does not visit
        /// the remaining pages.
        /// </summary>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            object _temp = null;
            if (!(CurrentControl as SaveData).SaveData(ref _temp))
                return;

            this.Close();
        }

        /// <summary>
        /// Steps back one page. The connection page can drop a live receiver connection, and the
        /// GPS information page shows itself again.
        /// </summary>
        private void buttonPre_Click(object sender, EventArgs e)
        {
            switch (CurrentControl.Name)
            {
                case "ctlConnectSet":
                    // Going back from connection settings while connected needs consent to
                    // disconnect (default No); declining keeps the current page.
                    if (Document.Gps.IsConnected)
                    {
                        if (MessageBox.Show(Properties.Resources.TxtDisConnect, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            Document.Gps.Close();
                        else
                            return;
                    }
                    // RoverMode tells which path led here: the rover page, or base setup followed
                    // by survey coordinates.
                    SwitchControl(Document.EnvironmentSet.RoverMode ? (Control)ctlRover : ctlSettingSurveyWizard);
                    Caption = Document.EnvironmentSet.RoverMode ? Properties.Resources.TxtSetRover : Properties.Resources.TxtCoord;
                    CurrentControl = Document.EnvironmentSet.RoverMode ? (Control)ctlRover : ctlSettingSurveyWizard;
                    break;
                // Shows the same page again, which re-runs BaseChecked with the current isSetBase
                // value.
                case "ctlGpsInfo":
                    SwitchControl(ctlGpsInfo);
                    Caption = Properties.Resources.TxtGPSInfo;
                    CurrentControl = ctlGpsInfo;
                    break;
                case "ctlSetBaseWizard":
                    SwitchControl(this.ctlCreateProject);
                    Caption = Properties.Resources.TxtCreateProj;
                    CurrentControl = this.ctlCreateProject;
                    break;
                case "ctlSetRoverWizard":
                    SwitchControl(ctlGpsInfo);
                    Caption = Properties.Resources.TxtGPSInfo;
                    CurrentControl = ctlGpsInfo;
                    break;
                case "ctl_Setting_SurveyWizard":
                    SwitchControl(ctlBase);
                    Caption = Properties.Resources.TxtSetBase;
                    CurrentControl = ctlBase;
                    break;
                // PreControl has an empty body, so any other page name does nothing.
                default:
                    this.PreControl();
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation, default No. On Yes, the project step is rolled back and
        /// IsEndWizard tells the caller the wizard was abandoned.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.TxtWizardWarning,
"", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
                // Clears any goal left by the nine-patch dialog, since ShowNinePatch routes its OK
                // result here.
                frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                return;
            }
            this.ctlCreateProject.ProjectRollBack();
            Document.EnvironmentSet.IsEndWizard = true;
            this.Close();
        }

        public void myClose()
        {
            this.Close();
        }

        public void PreControl()
        {
        }

        public void NextControl()
        {
        }
        #endregion

        #region -----------公开方法-------------
        /// <summary>
        /// Maps a page index to its caption: 0 project, 1 coordinates, 2 connection, 3 GPS
        /// information, 4 base, 5 rover; any other index gives an empty string.
        /// </summary>
        private string GetCaption(int index)
        {
            switch (index)
            {
                case 0:
                    return Properties.Resources.TxtCreateProj;
                case 1:
                    return Properties.Resources.TxtCoord;
                case 2:
                    return Properties.Resources.TxtConnectConfig;
                case 3:
                    return Properties.Resources.TxtGPSInfo;
                case 4:
                    return Properties.Resources.TxtSetBase;
                case 5:
                    return Properties.Resources.TxtSetRover;
                default:
                    return "";
            }
        }

        /// <summary>
        /// 显示控件
        /// </summary>
        /// <param name="currentControl">要显示的控件</param>
        public void SwitchControl(Control currentControl)
        {
            // The control passed in only carries the name; a fresh base page replaces the old one,
            // which is first removed from Controls. Setting Parent adds the new page to Controls,
            // so the Contains branch below handles it.
            if(currentControl.Name == "ctlSetBaseWizard")
            {
                if (this.Controls.Contains(_ctlBase))
                    this.Controls.Remove(_ctlBase);
                _ctlBase = new ctlSetBaseWizard();
                _ctlBase.Parent = this;
                currentControl = _ctlBase;
                Caption = Properties.Resources.TxtSetBase;
            }

            // The rover page is also rebuilt on every visit, and setting Parent adds it to
            // Controls. Callers that read ctlRover afterwards get this new instance.
            if (currentControl.Name == "ctlSetRoverWizard")
            {
                _ctlRover = new ctlSetRoverWizard();
                _ctlRover.Parent = this;
                currentControl = _ctlRover;
                Caption = Properties.Resources.TxtSetRover;
            }

            // Survey settings keeps one instance and only refreshes its contents with UpdateCtl.
            if (currentControl.Name == "ctl_Setting_SurveyWizard")
            {
                this.ctlSettingSurveyWizard.UpdateCtl();
                Caption = Properties.Resources.TxtCoord;
            }
            // Both branches show the page the same way; this one is for a control already hosted,
            // the other adds it first.
            if (this.Controls.Contains(currentControl))
            {
                // The page sits 28 units down, scaled and truncated: with Program.scale 1.5 it
                // starts at y = 42, and with 1.3 it starts at y = 36 (from 36.4).
                currentControl.Location = new Point(0, (int)(28 * Program.scale));
                QUADATIA.UI.Controls.ColorScheme scheme
                                = QUADATIA.UI.Controls.ColorSchemes.CurrentScheme;
                scheme.ApplyToControl(currentControl);
                currentControl.Visible = true;
                currentControl.BringToFront();
                CurrentControl = currentControl;
                // The project page hides Pre, the rover page hides Next, and the remaining pages
                // show both. The GPS information page leaves visibility as the previous page set
                // it.
                if (CurrentControl.Name == "ctlCreateProject")
                {
                    buttonPre.Enabled = true;
                    buttonPre.Visible = false;
                }
                else if(CurrentControl.Name == "ctlSetRoverWizard")
                {
                    buttonPre.Enabled = true;
                    buttonNext.Visible = false;
                }
                else if(CurrentControl.Name == "ctlGpsInfo")
                {
                    // The GPS information page is told whether base setup was chosen, and Pre is
                    // disabled there in rover mode.
                    ctlGpsInfo.BaseChecked(Document.EnvironmentSet.isSetBase);
                    if (Document.EnvironmentSet.RoverMode)
                        buttonPre.Enabled = false;
                }
                else
                {
                    buttonPre.Enabled = true;
                    buttonPre.Visible = true;
                    buttonNext.Visible = true;
                }
            }
            else
            {
                // The colour scheme and position are applied before the control joins Controls;
                // then it is brought to the front above earlier pages.
                QUADATIA.UI.Controls.ColorSchemes.CurrentScheme.ApplyToControl(currentControl);
                currentControl.Visible = true;
                currentControl.Location = new Point(0, (int)(28 * Program.scale));
                this.Controls.Add(currentControl);
                currentControl.BringToFront();
                CurrentControl = currentControl;
                if (CurrentControl.Name == "ctlCreateProject")
                {
                    buttonPre.Enabled = true;
                    buttonPre.Visible = false;
                }
                else if(CurrentControl.Name == "ctlSetRoverWizard")
                {
                    buttonPre.Enabled = true;
                    buttonNext.Visible = false;
                }
                else if (CurrentControl.Name == "ctlGpsInfo")
                {
                    ctlGpsInfo.BaseChecked(Document.EnvironmentSet.isSetBase);
                    if (Document.EnvironmentSet.RoverMode)
                        buttonPre.Enabled = false;
                }
                else
                {
                    buttonPre.Enabled = true;
                    buttonPre.Visible = true;
                    buttonNext.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor briefly, then opens the wizard modally and returns the result of
        /// ShowDialog.
        /// </summary>
        public DialogResult MyShowDialog(Form boss)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
            return this.ShowDialog();
        }
        #endregion

        /// <summary>
        /// An OK from the nine-patch dialog in Wizard mode starts the close flow, which still asks
        /// its own confirmation.
        /// </summary>
        private void ShowNinePatch(object sender, EventArgs e)
        {
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Wizard) == DialogResult.OK)
                btCancel_Click(sender, e);
        }
    }
}
