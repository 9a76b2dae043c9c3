/*
 * Builds the main menu screen: nine buttons open the project, GPS, settings, wizard, survey, road,
 * COGO and parameter screens, or exit. A one-second timer refreshes the project name, memory, disk
 * and battery text. Keyboard shortcuts are registered with RegistAccelerator and removed with
 * UnregistMe around each sub screen and the close dialog, then registered again when it returns.
 * After any sub screen closes, CheckNinePatchGoto reads the static frmNinePatch.NinePatchGoal and
 * opens the screen it names, so one screen can hand control straight to another through the menu.
 */
namespace ElviTor
{
    using ElviTor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;
    using QUADATIA.UI.Controls;
    using QUADATIA.Win32;

    /// <summary>通用求路程系统的主界面类</summary>
    public class MainForm : FormEx
    {
        /// <summary>Extension of the project file in each project folder.</summary>
        public const string PROJECT_EXTENSION = ".prj";

        /// <summary>是否被关闭的标记</summary>
        private bool checkclosed;

        /// <summary>控制所有方向键的集合类的实例对象</summary>
        private DirectionControlCollection dirCollection = new DirectionControlCollection();

        /// <summary>
        /// Backing field for the static PowerStatusUpdated event, raised once per timer tick after
        /// the battery label is refreshed.
        /// </summary>
        private static EventHandler PowerStatusUpdatedEvent;

        private string strMem;

        private double aviMem;

        /// <summary>主界面的构造函数</summary>
        public MainForm()
        {
            // Centres the form on the primary screen, e.g. a 640-pixel-high screen and a 320-pixel
            // form give Top = 0 + (640 - 320) / 2 = 160.
            InitializeComponent();
            base.Top = Screen.PrimaryScreen.Bounds.Top
                + (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2;
            base.Left = Screen.PrimaryScreen.Bounds.Left
                + (Screen.PrimaryScreen.Bounds.Width - base.Width) / 2;

            KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            // Runs the tick handler once directly so the status labels hold values before the
            // timer's first 1000 ms tick.
            timerUpdate_Tick(this.timerUpdate, new EventArgs());
            this.Icon = Resources.Road;

            // Each Add call registers a button followed by its four neighbours for the arrow keys;
            // the nine buttons form a 3x3 grid whose edges wrap around to the opposite side.
            this.dirCollection.Add(this.ButtonProject, this.ButtonExit, this.ButtonGuide, this.ButtonExit, this.ButtonGpsSetup);
            this.dirCollection.Add(this.ButtonGpsSetup, this.ButtonTools, this.ButtonSurvey, this.ButtonProject, this.ButtonSetting);
            this.dirCollection.Add(this.ButtonSetting, this.ButtonParameter, this.ButtonRoad, this.ButtonGpsSetup, this.ButtonGuide);

            this.dirCollection.Add(this.ButtonGuide, this.ButtonProject, this.ButtonTools, this.ButtonSetting, this.ButtonSurvey);
            this.dirCollection.Add(this.ButtonSurvey, this.ButtonGpsSetup, this.ButtonParameter, this.ButtonGuide, this.ButtonRoad);
            this.dirCollection.Add(this.ButtonRoad, this.ButtonSetting, this.ButtonExit, this.ButtonSurvey, this.ButtonTools);

            this.dirCollection.Add(this.ButtonTools, this.ButtonGuide, this.ButtonGpsSetup, this.ButtonRoad, this.ButtonParameter);
            this.dirCollection.Add(this.ButtonParameter, this.ButtonSurvey, this.ButtonSetting, this.ButtonTools, this.ButtonExit);
            this.dirCollection.Add(this.ButtonExit, this.ButtonRoad, this.ButtonProject, this.ButtonParameter, this.ButtonProject);

            this.ApplyColorScheme(ColorSchemes.CurrentScheme);
            // Starts with the memory label shown and the disk and battery labels hidden.
            this.SwithItems(0);
            if (CultureInfo.CurrentCulture.Name == "en-US")
            {
                this.labelItem.Text = Resources.Txt_Road + " V" + Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 5);
            }
            else if (CultureInfo.CurrentCulture.Name.IndexOf("ru", 0) > -1)
            {
                this.labelItem.Text = "–†—É defense V" + Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 5);
            }
            else
            {
                this.labelItem.Text = "通用求路程系统V" + Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 5);
            }
            // Closes the loading form and brings this window to the front now that setup is done.
            Program.frmLoading.Close();
            Win32API.SetForegroundWindow(base.Handle);

            // Warns when free storage is below 1048576 bytes (1 MB); the value comes from the
            // GetSystemInfo call in the tick run above.
            if (Document.EnvironmentSet.spaceAvailable < 1048576)
            {
                MessageBox.Show(Resources.Txt_SpaceUnderSize);
            }
        }

        /// <summary>主界面的OnLoad事件</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Same UnregistMe then RegistAccelerator pairing used when sub screens close, followed
            // by the message filter setup and Adjust.
            UnregistMe();
            RegistAccelerator();
            this.InstallMessageFilter();
            this.Adjust();
        }

        /// <summary>项目管理按钮的点击事件处理函数</summary>
        private void buttonPrj_Click(object sender, EventArgs e)
        {
            // Blocks until the modal screen closes, then subForm_Closed re-registers keys and
            // follows any pending NinePatchGoal; the same pattern repeats in the GPS, survey, road
            // and settings handlers.
            frmProject.MyShowDialog(this);
            subForm_Closed(null, null);
            CheckNinePatchGoto();
        }

        /// <summary>GPS按钮的点击事件处理函数</summary>
        private void buttonGPS_Click(object sender, EventArgs e)
        {
            frmGPS.MyShowDialog(this);
            subForm_Closed(null, null);
            CheckNinePatchGoto();
        }

        /// <summary>测量按钮的点击事件处理函数</summary>
        private void buttonSurvey_Click(object sender, EventArgs e)
        {
            frmSurvey.MyShowDialog(this);
            subForm_Closed(null, null);
            CheckNinePatchGoto();
        }

        /// <summary>COGO按钮的点击事件处理函数</summary>
        private void buttonCOGO_Click(object sender, EventArgs e)
        {
            // Opens a non-modal screen; its own Closed event calls subForm_Closed later, so no
            // goal check follows here.
            ShowSubForm<frmCOGO>();
        }

        /// <summary>riocad按钮的点击事件处理函数</summary>
        private void buttonRoad_Click(object sender, EventArgs e)
        {
            frmRoad.MyShowDialog(this);
            subForm_Closed(null, null);
            CheckNinePatchGoto();
        }

        /// <summary>设置按钮的点击事件处理函数</summary>
        private void ButtonSetting_Click(object sender, EventArgs e)
        {
            frmSetting.MyShowDialog(this);
            subForm_Closed(null, null);
            CheckNinePatchGoto();
        }

        /// <summary>目的设置按钮的点击事件处理函数</summary>
        private void ButtonParameter_Click(object sender, EventArgs e)
        {
            ShowSubForm<frmParameter>();
        }

        /// <summary>向导按钮的点击事件处理函数</summary>
        private void ButtonGuide_Click(object sender, EventArgs e)
        {
            ShowSubForm<frmFrameWizard>();
        }

        /// <summary>退出按钮的点击事件处理函数</summary>
        private void buttonEXIT_Click(object sender, EventArgs e)
        {
            // Raises Closing, which shows the confirmation unless checkclosed is set.
            base.Close();
        }

        /// <summary>更新状态栏上的信息</summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Any exception while reading system information or formatting labels is swallowed, so
            // a failed tick leaves the labels as they were and the next tick tries again.
            try
            {
                Document.EnvironmentSet.GetSystemInfo();
                this.LabelProjectName.Text = string.Format(Resources.Label_Txt_Project + @"{0}", Document.EnvironmentSet.ProjectName);
                this.labelPower.Text = ctlPPCBatteryStatusIndicator.GetPowerStatusDescription((int)Document.EnvironmentSet.PPCBatteryFlag);
                // Subscribers receive this form as sender and null event args.
                if (PowerStatusUpdatedEvent != null)
                {
                    PowerStatusUpdatedEvent(this, null);
                }
                this.labelMem.Text = Resources.Txt_Available + MainForm.StorageSpace(Document.EnvironmentSet.memstatus.AvailablePhysical)
                            + " " + Resources.Txt_Total + MainForm.StorageSpace(Document.EnvironmentSet.memstatus.TotalPhysical);
                this.labelDisk.Text = Resources.Txt_Available + MainForm.StorageSpace(Document.EnvironmentSet.spaceAvailable)
                            + " " + Resources.Txt_Total + MainForm.StorageSpace(Document.EnvironmentSet.spaceTotal);
            }
            catch { }
        }

        /// <summary>
        /// Divides by 1024 until the value is at most 1, keeping the text from the step before, so
        /// the result uses the largest unit with a value above 1. Example: 1536 gives "1536.00B",
        /// then temp 1.5 gives "1.50KB", then temp is about 0.0015 and the loop stops, returning
        /// "1.50KB". Exactly 1024 stops after one pass at temp 1 and returns "1024.00B"; 0 returns
        /// "0.00B".
        /// </summary>
        public static string StorageSpace(long space)
        {
            int num = -1;
            double temp = space;
            string result;
            do
            {
                // num -1 means plain bytes; 0 and above pick a prefix letter from strUnit.
                result = temp.ToString("0.00") + (num == -1 ? "" : strUnit[num].ToString()) + "B";
                temp /= 1024;
                num++;
            }
            while (temp > 1);
            return result;
        }

        /// <summary>
        /// ColorList[0] is used for the form, top-level labels and the button border and pressed
        /// colours; ColorList[2] for each PanelEx, every child of it, and the pressed border.
        /// Controls that are neither panel nor label are left unchanged.
        /// </summary>
        public void ApplyColorScheme(ColorScheme cs)
        {
            this.BackColor = cs.ColorList[0];
            foreach (Control con in Controls)
            {
                if (con is PanelEx)
                {
                    con.BackColor = cs.ColorList[2];
                    foreach (Control lab in con.Controls)
                    {
                        lab.BackColor = cs.ColorList[2];
                        QUADATIAButton button = lab as QUADATIAButton;
                        if (button != null)
                        {
                            button.ButtonPressedColor = button.ButtonBorderColor = cs.ColorList[0];
                            button.ButtonBorderPressedColor = cs.ColorList[2];
                        }
                    }
                }
                else if (con is Label)
                {
                    con.BackColor = cs.ColorList[0];
                }
            }
        }

        /// <summary>
        /// checkclosed is set only by the nine-patch Exit path, which then skips the confirmation
        /// dialog.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            if (this.checkclosed)
            {
                return;
            }
            frmCloseConfirm confirm = new frmCloseConfirm();
            // Shortcuts are removed while the confirmation is up and restored if the user cancels,
            // together with the update timer.
            UnregistMe();
            if (confirm.ShowDialog() != DialogResult.OK)
            {
                timerUpdate.Enabled = true;
                RegistAccelerator();
                e.Cancel = true;
                return;
            }

            // The GPS shutdown command is sent only when the user asked for it and a receiver is
            // connected.
            if (confirm.IsShutGps && Document.EnvironmentSet.Gps.IsConnected)
            {
                Document.EnvironmentSet.Gps.QuadatiaCmd.Shutdown();
            }
            // The confirmation's second choice is stored for Program to act on after the form
            // closes.
            Program.ShutDown = confirm.IsShutHPC;
        }

        /// <summary>
        /// Consumes at most one pending goal per call, resetting it to Nothing before calling the
        /// handler. The reset must come first: each modal handler calls CheckNinePatchGoto again
        /// after its dialog, so a goal left in place would reopen the same screen repeatedly.
        /// </summary>
        private void CheckNinePatchGoto()
        {
            if (frmNinePatch.NinePatchGoal == OneofNinePatch.Nothing)
            {
                return;
            }
            switch (frmNinePatch.NinePatchGoal)
            {
                case OneofNinePatch.Project:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.buttonPrj_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.GPS:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.buttonGPS_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Setting:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.ButtonSetting_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.COGO:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.buttonCOGO_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Survey:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.buttonSurvey_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Profession:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.buttonRoad_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Parameter:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.ButtonParameter_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Wizard:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    this.ButtonGuide_Click(this, new EventArgs());
                    break;
                case OneofNinePatch.Exit:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    // Sets the flag before closing so MainForm_Closing returns at once and no
                    // confirmation is shown.
                    this.checkclosed = true;
                    this.buttonEXIT_Click(this, new EventArgs());
                    break;
                default:
                    frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
                    break;
            }
        }

        public void UnregistFormExMe()
        {
            UnregistMe();
        }

        /// <summary>
        /// Creates a non-modal sub screen of type T with this form as Boss; shortcuts stay
        /// unregistered until the screen's Closed event runs subForm_Closed. The wait cursor covers
        /// only the constructor.
        /// </summary>
        public void ShowSubForm<T>() where T : FormEx, new()
        {
            UnregistMe();
            Cursor.Current = Cursors.WaitCursor;
            T t = new T();
            Cursor.Current = Cursors.Default;
            t.Boss = this;
            t.Closed += new EventHandler(this.subForm_Closed);
            t.Show();
            GC.Collect();
        }

        /// <summary>
        /// Shared by modal and non-modal screens; modal callers pass null sender and args.
        /// </summary>
        private void subForm_Closed(object sender, EventArgs e)
        {
            GC.Collect();
            RegistAccelerator();
            CheckNinePatchGoto();
        }

        /// <summary>
        /// Return activates whichever button the arrow keys last selected.
        /// </summary>
        private void SelectSubForm(object sender, EventArgs e)
        {
            this.dirCollection.SelectedControl.PerformClick(sender, e);
        }

        /// <summary>
        /// Arrow keys move the selection, Return opens it, D1 to D9 open buttons in grid order, and
        /// Escape and D9 both exit. D4 has no description text.
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this, Keys.Up, new EventHandler(this.dirCollection.GoUp), Resources.TxtDescription_Up);
            this.AddKey(this, Keys.Down, new EventHandler(this.dirCollection.GoDown), Resources.TxtDescription_Down);
            this.AddKey(this, Keys.Left, new EventHandler(this.dirCollection.GoLeft), Resources.TxtDescription_Left);
            this.AddKey(this, Keys.Right, new EventHandler(this.dirCollection.GoRight), Resources.TxtDescription_Right);
            this.AddKey(this, Keys.Return, new EventHandler(this.SelectSubForm), Resources.TxtDescription_Select);

            this.AddKey(this.ButtonExit, Keys.Escape, new EventHandler(this.buttonEXIT_Click), Resources.TxtMenuExit);
            this.AddKey(this.ButtonProject, Keys.D1, new EventHandler(this.buttonPrj_Click), Resources.TxtMenuProject);
            this.AddKey(this.ButtonGpsSetup, Keys.D2, new EventHandler(this.buttonGPS_Click), Resources.TxtMenuGps + Resources.TxtMenuSettings);
            this.AddKey(this.ButtonSetting, Keys.D3, new EventHandler(this.ButtonSetting_Click), Resources.TxtMenuSettings);
            this.AddKey(this.ButtonGuide, Keys.D4, new EventHandler(this.ButtonGuide_Click));
            this.AddKey(this.ButtonSurvey, Keys.D5, new EventHandler(this.buttonSurvey_Click), Resources.TxtMenuSurvey);
            this.AddKey(this.ButtonRoad, Keys.D6, new EventHandler(this.buttonRoad_Click), Resources.TxtMenuRoad);
            this.AddKey(this.ButtonTools, Keys.D7, new EventHandler(this.buttonCOGO_Click), Resources.TxtMenuCOGO);
            this.AddKey(this.ButtonParameter, Keys.D8, new EventHandler(this.ButtonParameter_Click), Resources.TxtMenuConfig);
            this.AddKey(this.ButtonExit, Keys.D9, new EventHandler(this.buttonEXIT_Click), Resources.TxtMenuExit);

            // Numeric keypad keys mirror D1 to D9 on every platform other than Windows CE.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                this.AddKey(this.ButtonProject, Keys.NumPad1, new EventHandler(this.buttonPrj_Click), Resources.TxtMenuProject);
                this.AddKey(this.ButtonGpsSetup, Keys.NumPad2, new EventHandler(this.buttonGPS_Click), Resources.TxtMenuGps + Resources.TxtMenuSettings);
                this.AddKey(this.ButtonSetting, Keys.NumPad3, new EventHandler(this.ButtonSetting_Click), Resources.TxtMenuSettings);
                this.AddKey(this.ButtonGuide, Keys.NumPad4, new EventHandler(this.ButtonGuide_Click));
                this.AddKey(this.ButtonSurvey, Keys.NumPad5, new EventHandler(this.buttonSurvey_Click), Resources.TxtMenuSurvey);
                this.AddKey(this.ButtonRoad, Keys.NumPad6, new EventHandler(this.buttonRoad_Click), Resources.TxtMenuRoad);
                this.AddKey(this.ButtonTools, Keys.NumPad7, new EventHandler(this.buttonCOGO_Click), Resources.TxtMenuCOGO);
                this.AddKey(this.ButtonParameter, Keys.NumPad8, new EventHandler(this.ButtonParameter_Click), Resources.TxtMenuConfig);
                this.AddKey(this.ButtonExit, Keys.NumPad9, new EventHandler(this.buttonEXIT_Click), Resources.TxtMenuExit);
            }
        }

        /// <summary>
        /// Static, so subscribers are shared by every MainForm instance and stay attached until
        /// they remove themselves.
        /// </summary>
        public static event EventHandler PowerStatusUpdated
        {
            add { PowerStatusUpdatedEvent += value; }
            remove { PowerStatusUpdatedEvent -= value; }
        }

        /// <summary>
        /// Index 0 to 3 give the K, M, G and T prefixes used by StorageSpace.
        /// </summary>
        private static string strUnit = "KMGT";

        /// <summary>
        /// Derives the item index from the clicked button's position, e.g. with scale 1 a Left of
        /// 2, 26 or 50 gives 0, 1 or 2 (memory, disk, battery); this relies on the buttons being 24
        /// scaled pixels apart from an offset of 2.
        /// </summary>
        private void ButtonItem_Click(object sender, EventArgs e)
        {
            this.SwithItems(((sender as ImageButton).Left - 2) / (int)(24 * Program.scale));
        }

        /// <summary>
        /// Checks one button and shows its label for item 0 to 2; any other value unchecks and
        /// hides all three.
        /// </summary>
        private void SwithItems(int item)
        {
            this.ButtonMemory.Checked = this.labelMem.Visible = item == 0;
            this.ButtonDisk.Checked = this.labelDisk.Visible = item == 1;
            this.ButtonBattery.Checked = this.labelPower.Visible = item == 2;
        }

        /// <summary>
        /// Disposes the designer container, which owns the panels and buttons created with it,
        /// before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region  界面设计代码

        /// <summary>
        /// Designer container passed to the PanelEx and QUADATIAButton constructors.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Enabled in InitializeComponent with a 1000 ms interval and wired to timerUpdate_Tick.
        /// </summary>
        private Timer timerUpdate;

        private Label LabelProjectName;

        private PanelEx panelEx1;

        private PanelEx panelEx2;

        private Label labelMem;

        private Label labelDisk;

        private Label labelPower;

        private Label labelItem;

        private Label label1;

        private Label label4;

        private Label label5;

        private Label label7;

        private Label label6;

        private Label label2;

        private Label label3;

        private QUADATIAButton ButtonExit;

        private QUADATIAButton ButtonTools;

        private QUADATIAButton ButtonRoad;

        private QUADATIAButton ButtonSurvey;

        private QUADATIAButton ButtonSetting;

        private QUADATIAButton ButtonGpsSetup;

        private QUADATIAButton ButtonProject;

        private QUADATIAButton ButtonParameter;

        private Label label8;

        private QUADATIAButton ButtonGuide;

        private ImageButton ButtonMemory;

        private ImageButton ButtonBattery;

        private ImageButton ButtonDisk;

        private Label label11;

        /// <summary>
        /// Designer-generated layout: most positions and text come from resources, the three
        /// ImageButtons share ButtonItem_Click, each menu button is wired to its handler, and
        /// Closing is wired to MainForm_Closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.timerUpdate = new System.Windows.Forms.Timer();
            this.LabelProjectName = new System.Windows.Forms.Label();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.ButtonBattery = new QUADATIA.UI.Controls.ImageButton();
            this.ButtonDisk = new QUADATIA.UI.Controls.ImageButton();
            this.ButtonMemory = new QUADATIA.UI.Controls.ImageButton();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelMem = new System.Windows.Forms.Label();
            this.labelDisk = new System.Windows.Forms.Label();
            this.labelPower = new System.Windows.Forms.Label();
            this.panelEx2 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ButtonExit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonTools = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonRoad = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonSurvey = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonSetting = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonGpsSetup = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonProject = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ButtonParameter = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.ButtonGuide = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // LabelProjectName
            // 
            resources.ApplyResources(this.LabelProjectName, "LabelProjectName");
            this.LabelProjectName.ForeColor = System.Drawing.Color.White;
            this.LabelProjectName.Name = "LabelProjectName";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BoardColor = System.Drawing.Color.Gray;
            this.panelEx1.BoardLine = true;
            this.panelEx1.Controls.Add(this.ButtonBattery);
            this.panelEx1.Controls.Add(this.ButtonDisk);
            this.panelEx1.Controls.Add(this.ButtonMemory);
            this.panelEx1.Controls.Add(this.labelItem);
            this.panelEx1.Controls.Add(this.labelMem);
            this.panelEx1.Controls.Add(this.labelDisk);
            this.panelEx1.Controls.Add(this.labelPower);
            this.panelEx1.Name = "panelEx1";
            // 
            // ButtonBattery
            // 
            resources.ApplyResources(this.ButtonBattery, "ButtonBattery");
            this.ButtonBattery.BorderColor = System.Drawing.Color.Black;
            this.ButtonBattery.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.ButtonBattery.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Transparence;
            this.ButtonBattery.ChangeCheckWhenClick = false;
            this.ButtonBattery.Checked = false;
            this.ButtonBattery.DrawFocusLine = false;
            this.ButtonBattery.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.topCenter;
            this.ButtonBattery.ImageDisabled = null;
            this.ButtonBattery.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("ButtonBattery.ImageEnabled")));
            this.ButtonBattery.ImageSize = new System.Drawing.Size(0, 0);
            this.ButtonBattery.IsCheckButton = true;
            this.ButtonBattery.MoveText = true;
            this.ButtonBattery.Name = "ButtonBattery";
            this.ButtonBattery.PressedColorForSingleBorder = System.Drawing.Color.CornflowerBlue;
            this.ButtonBattery.Space = 2;
            this.ButtonBattery.TransparenceImage = true;
            this.ButtonBattery.Click += new System.EventHandler(this.ButtonItem_Click);
            // 
            // ButtonDisk
            // 
            resources.ApplyResources(this.ButtonDisk, "ButtonDisk");
            this.ButtonDisk.BorderColor = System.Drawing.Color.Black;
            this.ButtonDisk.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.ButtonDisk.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Transparence;
            this.ButtonDisk.ChangeCheckWhenClick = false;
            this.ButtonDisk.Checked = false;
            this.ButtonDisk.DrawFocusLine = false;
            this.ButtonDisk.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.topCenter;
            this.ButtonDisk.ImageDisabled = null;
            this.ButtonDisk.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("ButtonDisk.ImageEnabled")));
            this.ButtonDisk.ImageSize = new System.Drawing.Size(0, 0);
            this.ButtonDisk.IsCheckButton = true;
            this.ButtonDisk.MoveText = true;
            this.ButtonDisk.Name = "ButtonDisk";
            this.ButtonDisk.PressedColorForSingleBorder = System.Drawing.Color.CornflowerBlue;
            this.ButtonDisk.Space = 2;
            this.ButtonDisk.TransparenceImage = true;
            this.ButtonDisk.Click += new System.EventHandler(this.ButtonItem_Click);
            // 
            // ButtonMemory
            // 
            resources.ApplyResources(this.ButtonMemory, "ButtonMemory");
            this.ButtonMemory.BorderColor = System.Drawing.Color.Black;
            this.ButtonMemory.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.ButtonMemory.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Transparence;
            this.ButtonMemory.ChangeCheckWhenClick = false;
            this.ButtonMemory.Checked = true;
            this.ButtonMemory.DrawFocusLine = false;
            this.ButtonMemory.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.topCenter;
            this.ButtonMemory.ImageDisabled = null;
            this.ButtonMemory.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("ButtonMemory.ImageEnabled")));
            this.ButtonMemory.ImageSize = new System.Drawing.Size(0, 0);
            this.ButtonMemory.IsCheckButton = true;
            this.ButtonMemory.MoveText = true;
            this.ButtonMemory.Name = "ButtonMemory";
            this.ButtonMemory.PressedColorForSingleBorder = System.Drawing.Color.CornflowerBlue;
            this.ButtonMemory.Space = 2;
            this.ButtonMemory.TransparenceImage = true;
            this.ButtonMemory.Click += new System.EventHandler(this.ButtonItem_Click);
            // 
            // labelItem
            // 
            resources.ApplyResources(this.labelItem, "labelItem");
            this.labelItem.ForeColor = System.Drawing.Color.White;
            this.labelItem.Name = "labelItem";
            // 
            // labelMem
            // 
            resources.ApplyResources(this.labelMem, "labelMem");
            this.labelMem.ForeColor = System.Drawing.Color.White;
            this.labelMem.Name = "labelMem";
            // 
            // labelDisk
            // 
            resources.ApplyResources(this.labelDisk, "labelDisk");
            this.labelDisk.ForeColor = System.Drawing.Color.White;
            this.labelDisk.Name = "labelDisk";
            // 
            // labelPower
            // 
            resources.ApplyResources(this.labelPower, "labelPower");
            this.labelPower.ForeColor = System.Drawing.Color.White;
            this.labelPower.Name = "labelPower";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.BoardColor = System.Drawing.Color.Gray;
            this.panelEx2.BoardLine = true;
            this.panelEx2.Controls.Add(this.LabelProjectName);
            this.panelEx2.Name = "panelEx2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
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
            // ButtonExit
            // 
            resources.ApplyResources(this.ButtonExit, "ButtonExit");
            this.ButtonExit.AsSwitch = false;
            this.ButtonExit.BackColor = System.Drawing.Color.White;
            this.ButtonExit.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonExit.ButtonBackground")));
            this.ButtonExit.ButtonBorder = true;
            this.ButtonExit.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonExit.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonExit.ButtonBorderWidth = 1;
            this.ButtonExit.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonExit.ButtonTransparanceBackground = true;
            this.ButtonExit.Checked = false;
            this.ButtonExit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonExit.FlatApperance = true;
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Click += new System.EventHandler(this.buttonEXIT_Click);
            // 
            // ButtonTools
            // 
            resources.ApplyResources(this.ButtonTools, "ButtonTools");
            this.ButtonTools.AsSwitch = false;
            this.ButtonTools.BackColor = System.Drawing.Color.White;
            this.ButtonTools.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonTools.ButtonBackground")));
            this.ButtonTools.ButtonBorder = true;
            this.ButtonTools.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonTools.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonTools.ButtonBorderWidth = 1;
            this.ButtonTools.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonTools.ButtonTransparanceBackground = true;
            this.ButtonTools.Checked = false;
            this.ButtonTools.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonTools.FlatApperance = true;
            this.ButtonTools.Name = "ButtonTools";
            this.ButtonTools.Click += new System.EventHandler(this.buttonCOGO_Click);
            // 
            // ButtonRoad
            // 
            resources.ApplyResources(this.ButtonRoad, "ButtonRoad");
            this.ButtonRoad.AsSwitch = false;
            this.ButtonRoad.BackColor = System.Drawing.Color.White;
            this.ButtonRoad.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonRoad.ButtonBackground")));
            this.ButtonRoad.ButtonBorder = true;
            this.ButtonRoad.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonRoad.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonRoad.ButtonBorderWidth = 1;
            this.ButtonRoad.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonRoad.ButtonTransparanceBackground = true;
            this.ButtonRoad.Checked = false;
            this.ButtonRoad.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonRoad.FlatApperance = true;
            this.ButtonRoad.Name = "ButtonRoad";
            this.ButtonRoad.Click += new System.EventHandler(this.buttonRoad_Click);
            // 
            // ButtonSurvey
            // 
            resources.ApplyResources(this.ButtonSurvey, "ButtonSurvey");
            this.ButtonSurvey.AsSwitch = false;
            this.ButtonSurvey.BackColor = System.Drawing.Color.White;
            this.ButtonSurvey.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonSurvey.ButtonBackground")));
            this.ButtonSurvey.ButtonBorder = true;
            this.ButtonSurvey.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonSurvey.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonSurvey.ButtonBorderWidth = 1;
            this.ButtonSurvey.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonSurvey.ButtonTransparanceBackground = true;
            this.ButtonSurvey.Checked = false;
            this.ButtonSurvey.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonSurvey.FlatApperance = true;
            this.ButtonSurvey.Name = "ButtonSurvey";
            this.ButtonSurvey.Click += new System.EventHandler(this.buttonSurvey_Click);
            // 
            // ButtonSetting
            // 
            resources.ApplyResources(this.ButtonSetting, "ButtonSetting");
            this.ButtonSetting.AsSwitch = false;
            this.ButtonSetting.BackColor = System.Drawing.Color.White;
            this.ButtonSetting.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonSetting.ButtonBackground")));
            this.ButtonSetting.ButtonBorder = true;
            this.ButtonSetting.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonSetting.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonSetting.ButtonBorderWidth = 1;
            this.ButtonSetting.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonSetting.ButtonTransparanceBackground = true;
            this.ButtonSetting.Checked = false;
            this.ButtonSetting.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonSetting.FlatApperance = true;
            this.ButtonSetting.Name = "ButtonSetting";
            this.ButtonSetting.Click += new System.EventHandler(this.ButtonSetting_Click);
            // 
            // ButtonGpsSetup
            // 
            resources.ApplyResources(this.ButtonGpsSetup, "ButtonGpsSetup");
            this.ButtonGpsSetup.AsSwitch = false;
            this.ButtonGpsSetup.BackColor = System.Drawing.Color.White;
            this.ButtonGpsSetup.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonGpsSetup.ButtonBackground")));
            this.ButtonGpsSetup.ButtonBorder = true;
            this.ButtonGpsSetup.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonGpsSetup.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonGpsSetup.ButtonBorderWidth = 1;
            this.ButtonGpsSetup.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonGpsSetup.ButtonTransparanceBackground = true;
            this.ButtonGpsSetup.Checked = false;
            this.ButtonGpsSetup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonGpsSetup.FlatApperance = true;
            this.ButtonGpsSetup.Name = "ButtonGpsSetup";
            this.ButtonGpsSetup.Click += new System.EventHandler(this.buttonGPS_Click);
            // 
            // ButtonProject
            // 
            resources.ApplyResources(this.ButtonProject, "ButtonProject");
            this.ButtonProject.AsSwitch = false;
            this.ButtonProject.BackColor = System.Drawing.Color.White;
            this.ButtonProject.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonProject.ButtonBackground")));
            this.ButtonProject.ButtonBorder = true;
            this.ButtonProject.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonProject.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonProject.ButtonBorderWidth = 1;
            this.ButtonProject.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonProject.ButtonTransparanceBackground = true;
            this.ButtonProject.Checked = false;
            this.ButtonProject.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonProject.FlatApperance = true;
            this.ButtonProject.Name = "ButtonProject";
            this.ButtonProject.Click += new System.EventHandler(this.buttonPrj_Click);
            // 
            // ButtonParameter
            // 
            resources.ApplyResources(this.ButtonParameter, "ButtonParameter");
            this.ButtonParameter.AsSwitch = false;
            this.ButtonParameter.BackColor = System.Drawing.Color.White;
            this.ButtonParameter.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonParameter.ButtonBackground")));
            this.ButtonParameter.ButtonBorder = true;
            this.ButtonParameter.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonParameter.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonParameter.ButtonBorderWidth = 1;
            this.ButtonParameter.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonParameter.ButtonTransparanceBackground = true;
            this.ButtonParameter.Checked = false;
            this.ButtonParameter.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonParameter.FlatApperance = true;
            this.ButtonParameter.Name = "ButtonParameter";
            this.ButtonParameter.Click += new System.EventHandler(this.ButtonParameter_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ButtonGuide
            // 
            resources.ApplyResources(this.ButtonGuide, "ButtonGuide");
            this.ButtonGuide.AsSwitch = false;
            this.ButtonGuide.BackColor = System.Drawing.Color.White;
            this.ButtonGuide.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("ButtonGuide.ButtonBackground")));
            this.ButtonGuide.ButtonBorder = true;
            this.ButtonGuide.ButtonBorderColor = System.Drawing.Color.Gray;
            this.ButtonGuide.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.ButtonGuide.ButtonBorderWidth = 1;
            this.ButtonGuide.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.ButtonGuide.ButtonTransparanceBackground = true;
            this.ButtonGuide.Checked = false;
            this.ButtonGuide.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonGuide.FlatApperance = true;
            this.ButtonGuide.Name = "ButtonGuide";
            this.ButtonGuide.Click += new System.EventHandler(this.ButtonGuide_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.ButtonSurvey);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.ButtonGuide);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ButtonParameter);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.ButtonProject);
            this.Controls.Add(this.ButtonGpsSetup);
            this.Controls.Add(this.ButtonSetting);
            this.Controls.Add(this.ButtonRoad);
            this.Controls.Add(this.ButtonTools);
            this.Controls.Add(this.ButtonExit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
