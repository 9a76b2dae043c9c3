/*
 * Displays a module information page: firmware and hardware versions, module type, radio channel,
 * power level or signal strength, and a status mark, all read from the shared
 * Document.GpsQuadatiaMsg. Initialize first shows, hides or moves rows according to the data link
 * mode, then runs the base initialization, then fills the labels through SetUIContext. In Move
 * work mode a one-second timer queues a pool work item that sends GetSetting and marshals the new
 * signal-to-noise value back to the UI thread. The IsUpdating flag skips ticks while a refresh is
 * still running, and Release stops and disposes the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using CCLibBD = QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    /// <summary>
    /// 模块信息控件
    /// </summary>
    public class ctlModuleInfo : UserControlEx
    {
        /// <summary>
        /// 类构造函数
        /// </summary>
        public ctlModuleInfo()
        {
            //加载界面控件
            this.InitializeComponent();
            // The timer is created here but started only by SetUIContext in Move mode; Release
            // disposes it in every case.
            this.myTimer = new Timer();
        }

        #region 自动生成，请勿修改
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlModuleInfo));
            this.lab_ChannelTitle = new System.Windows.Forms.Label();
            this.lab_Channel = new System.Windows.Forms.Label();
            this.lab_FWtitle = new System.Windows.Forms.Label();
            this.lab_FW = new System.Windows.Forms.Label();
            this.lab_HWtitle = new System.Windows.Forms.Label();
            this.lab_HW = new System.Windows.Forms.Label();
            this.lab_Typetitle = new System.Windows.Forms.Label();
            this.lab_Type = new System.Windows.Forms.Label();
            this.lab_Powertitle = new System.Windows.Forms.Label();
            this.lab_Power = new System.Windows.Forms.Label();
            this.lab_ErrMarktitle = new System.Windows.Forms.Label();
            this.lab_ErrMark = new System.Windows.Forms.Label();
            this.btn_logo = new QUADATIA.UI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lab_ChannelTitle
            // 
            resources.ApplyResources(this.lab_ChannelTitle, "lab_ChannelTitle");
            this.lab_ChannelTitle.Name = "lab_ChannelTitle";
            // 
            // lab_Channel
            // 
            resources.ApplyResources(this.lab_Channel, "lab_Channel");
            this.lab_Channel.Name = "lab_Channel";
            // 
            // lab_FWtitle
            // 
            resources.ApplyResources(this.lab_FWtitle, "lab_FWtitle");
            this.lab_FWtitle.Name = "lab_FWtitle";
            // 
            // lab_FW
            // 
            resources.ApplyResources(this.lab_FW, "lab_FW");
            this.lab_FW.Name = "lab_FW";
            // 
            // lab_HWtitle
            // 
            resources.ApplyResources(this.lab_HWtitle, "lab_HWtitle");
            this.lab_HWtitle.Name = "lab_HWtitle";
            // 
            // lab_HW
            // 
            resources.ApplyResources(this.lab_HW, "lab_HW");
            this.lab_HW.Name = "lab_HW";
            // 
            // lab_Typetitle
            // 
            resources.ApplyResources(this.lab_Typetitle, "lab_Typetitle");
            this.lab_Typetitle.Name = "lab_Typetitle";
            // 
            // lab_Type
            // 
            resources.ApplyResources(this.lab_Type, "lab_Type");
            this.lab_Type.Name = "lab_Type";
            // 
            // lab_Powertitle
            // 
            resources.ApplyResources(this.lab_Powertitle, "lab_Powertitle");
            this.lab_Powertitle.Name = "lab_Powertitle";
            // 
            // lab_Power
            // 
            resources.ApplyResources(this.lab_Power, "lab_Power");
            this.lab_Power.Name = "lab_Power";
            // 
            // lab_ErrMarktitle
            // 
            resources.ApplyResources(this.lab_ErrMarktitle, "lab_ErrMarktitle");
            this.lab_ErrMarktitle.Name = "lab_ErrMarktitle";
            // 
            // lab_ErrMark
            // 
            resources.ApplyResources(this.lab_ErrMark, "lab_ErrMark");
            this.lab_ErrMark.Name = "lab_ErrMark";
            // 
            // btn_logo
            // 
            resources.ApplyResources(this.btn_logo, "btn_logo");
            this.btn_logo.BorderColor = System.Drawing.Color.Black;
            this.btn_logo.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btn_logo.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btn_logo.ChangeCheckWhenClick = false;
            this.btn_logo.Checked = false;
            this.btn_logo.DrawFocusLine = false;
            this.btn_logo.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btn_logo.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btn_logo.ImageDisabled")));
            this.btn_logo.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btn_logo.ImageEnabled")));
            this.btn_logo.ImageSize = new System.Drawing.Size(162, 106);
            this.btn_logo.IsCheckButton = false;
            this.btn_logo.MoveText = false;
            this.btn_logo.Name = "btn_logo";
            this.btn_logo.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btn_logo.Space = 2;
            this.btn_logo.Tag = "";
            this.btn_logo.TransparenceImage = true;
            // 
            // ctlModuleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btn_logo);
            this.Controls.Add(this.lab_ChannelTitle);
            this.Controls.Add(this.lab_Channel);
            this.Controls.Add(this.lab_ErrMark);
            this.Controls.Add(this.lab_ErrMarktitle);
            this.Controls.Add(this.lab_Power);
            this.Controls.Add(this.lab_Powertitle);
            this.Controls.Add(this.lab_Type);
            this.Controls.Add(this.lab_Typetitle);
            this.Controls.Add(this.lab_HW);
            this.Controls.Add(this.lab_HWtitle);
            this.Controls.Add(this.lab_FW);
            this.Controls.Add(this.lab_FWtitle);
            this.Name = "ctlModuleInfo";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            // Suspending layout lets the visibility and position changes below be laid out once,
            // at ResumeLayout.
            this.SuspendLayout();
            // In 4G mode the channel and power rows are hidden, and the error-mark row moves up
            // from y 263 to y 204 to close the 59-pixel gap. The else branch restores both rows,
            // so the layout follows the link mode each time Initialize runs.
            if (Document.GpsQuadatiaMsg.DateLink == QUADATIA.CommunicationLibrary.DataLinKMode.FourGnetwork)
            {
                this.lab_ChannelTitle.Visible = this.lab_Channel.Visible = false;
                this.lab_Powertitle.Visible = this.lab_Power.Visible = false;
                this.lab_ErrMarktitle.Location = new Point(11, 204);
                this.lab_ErrMark.Location = new Point(100, 204);
            }
            else
            {
                this.lab_ChannelTitle.Visible = this.lab_Channel.Visible = true;
                this.lab_Powertitle.Visible = this.lab_Power.Visible = true;
                this.lab_ErrMarktitle.Location = new System.Drawing.Point(11, 263);
                this.lab_ErrMark.Location = new System.Drawing.Point(100, 263);
            }
            this.ResumeLayout();
            
            //调用父类初始化函数
            base.Initialize();

            //设置界面内容显示
            this.SetUIContext();
        }
        /// <summary>
        /// Reads the shared Document values once; afterwards only lab_Power is refreshed, and only
        /// by the Move-mode timer.
        /// </summary>
        private void SetUIContext()
        {
            //设置主题,根据主题颜色设置页面颜色
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // On WinCE the list must hold more than two colors before entries 0 and 1 are used
                // for the logo's back and fore colors; otherwise the logo keeps its designer
                // colors.
                ColorScheme sc = ColorSchemes.CurrentScheme;
                if (sc.ColorList.Length > 2)
                {
                    this.btn_logo.BackColor = ColorSchemes.CurrentScheme.ColorList[0];
                    this.btn_logo.ForeColor = ColorSchemes.CurrentScheme.ColorList[1];
                }
            }

            //设置显示内容
            if (Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark == CCLibBD.V30Module.ErrorMark.Normal)
            {
                // Each status mark maps to a resource string; any value other than Normal,
                // Baudrate or Unknown shows the None text.
                this.lab_ErrMark.Text = Properties.Resources.TxtModualErrorMark_Normal;
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark == CCLibBD.V30Module.ErrorMark.Baudrate)
            {
                this.lab_ErrMark.Text = Properties.Resources.TxtModualErrorMark_Baudrate;
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark == CCLibBD.V30Module.ErrorMark.Unknown)
            {
                this.lab_ErrMark.Text = Properties.Resources.TxtModualErrorMark_Unknown;
            }
            else
            {
                this.lab_ErrMark.Text = Properties.Resources.TxtModualErrorMark_None;
            }
            this.lab_FW.Text = Document.GpsQuadatiaMsg.V30CurrentModule.FirmwareVersion.ToString();
            this.lab_HW.Text = Document.GpsQuadatiaMsg.V30CurrentModule.HardwareVersion.ToString();
            // The channel shows "--" unless the module is GL330E, GL330H or GL330NHR, whose
            // branches replace it with RadioChannel.
            this.lab_Channel.Text = "--";
            if (Document.GpsQuadatiaMsg.V30CurrentModule.Type == CCLibBD.V30Module.ModuleAllType.TGLidirect)
            {
                this.lab_Type.Text = "TGL16C-3.6G";
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.Type == CCLibBD.V30Module.ModuleAllType.GL330)
            {
                this.lab_Type.Text = "GL330-2.8G";
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.Type == CCLibBD.V30Module.ModuleAllType.GL330E)
            {
                this.lab_Channel.Text = Document.GpsQuadatiaMsg.RadioChannel.ToString();
                this.lab_Type.Text = "GL330E-400M";
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.Type == CCLibBD.V30Module.ModuleAllType.GL330H)
            {
                this.lab_Channel.Text = Document.GpsQuadatiaMsg.RadioChannel.ToString();
                this.lab_Type.Text = "GL330H-900M";
            }
            else if (Document.GpsQuadatiaMsg.V30CurrentModule.Type == CCLibBD.V30Module.ModuleAllType.GL330NHR)
            {
                this.lab_Channel.Text = Document.GpsQuadatiaMsg.RadioChannel.ToString();
                this.lab_Type.Text = "GL330NH-R";
            }
            else
            {
                // Any module type not matched above shows the unknown-radio resource text.
                this.lab_Type.Text = Properties.Resources.TxtModualRadio_Unknown;
            }
            // These rows are filled only when the link is not 4G, because Initialize hides them in
            // 4G mode.
            if (Document.GpsQuadatiaMsg.DateLink != QUADATIA.CommunicationLibrary.DataLinKMode.FourGnetwork)
            {
                // Base mode titles the row as power and shows the module's Low, Middle or High
                // level; any other level shows the unknown text.
                if (Document.GpsQuadatiaMsg.WorkMode == QUADATIA.CommunicationLibrary.WorkMode.Base)
                {
                    this.lab_Powertitle.Text = Properties.Resources.TxtModualPowerTitle;
                    if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.PowerLevel.Low)
                    {
                        this.lab_Power.Text = Properties.Resources.TxtModualPower_Low;
                    }
                    else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.PowerLevel.Middle)
                    {
                        this.lab_Power.Text = Properties.Resources.TxtModualPower_Middle;
                    }
                    else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.PowerLevel.High)
                    {
                        this.lab_Power.Text = Properties.Resources.TxtModualPower_High;
                    }
                    else
                    {
                        this.lab_Power.Text = Properties.Resources.TxtModualPower_Unknown;
                    }
                }
                else if (Document.GpsQuadatiaMsg.WorkMode == QUADATIA.CommunicationLibrary.WorkMode.Move)
                {
                    // Move mode retitles the row as strength; the cast to int drops any fraction
                    // of the signal-to-noise value.
                    this.lab_Powertitle.Text = Properties.Resources.TxtModualStrengthTitle;
                    this.lab_Power.Text = ((int)Document.GpsQuadatiaMsg.RadioSignalToNoise).ToString();
                    // The timer ticks on the UI thread every 1000 ms; its handler only hands the
                    // work to a pool thread.
                    myTimer.Tick += new EventHandler(myTimer_Tick);
                    myTimer.Interval = 1000;
                    myTimer.Enabled = true;
                }
                else
                {
                    // In any other work mode the strength is shown once and no timer is started.
                    this.lab_Powertitle.Text = Properties.Resources.TxtModualStrengthTitle;
                    this.lab_Power.Text = ((int)Document.GpsQuadatiaMsg.RadioSignalToNoise).ToString();
                }
            }

        }
        /// <summary>
        /// Set and cleared by UpdateRadio on a pool thread and read by the tick on the UI thread;
        /// volatile keeps the tick from reading a stale value.
        /// </summary>
        volatile bool IsUpdating = false;
        private void myTimer_Tick(object sender, EventArgs e)
        {
            // Skipping the tick while a refresh is in flight keeps slow receiver queries from
            // piling up queued work items.
            if(IsUpdating)
                return;
            System.Threading.WaitCallback callback = delegate(object state)
            {
                try
                {
                    UpdateRadio();
                }
                catch (Exception)
                {
                    // Nothing above a pool thread handles an exception, so one from the receiver
                    // query, or from Invoke on a page disposed meanwhile, would end the program.
                    // The label keeps its last value and the next tick asks again.
                    this.IsUpdating = false;
                }
            };
            // Queuing the work to a pool thread keeps the GetSetting round trip from blocking the
            // UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(callback);

        }
        private void UpdateRadio()
        {
            // Raised before the query so that ticks arriving during it return early.
            this.IsUpdating = true;
            // The label below reads RadioSignalToNoise only after this call returns.
            Document.Gps.QuadatiaCmd.GetSetting();

            EventHandler callback = delegate
            {
                this.lab_Power.Text = ((int)Document.GpsQuadatiaMsg.RadioSignalToNoise).ToString();
            };
            // A label may be touched only on the thread that created it. From the pool thread,
            // Invoke blocks until the UI thread has run the delegate, so IsUpdating is cleared
            // only after the label has changed.
            if (this.InvokeRequired)
            {
                this.Invoke(callback);
            }
            else
            {
                // When already on the UI thread, the delegate runs directly.
                callback(this, new EventArgs());
            }
            this.IsUpdating = false;
        }
        /// <summary>
        /// 释放
        /// </summary>
        protected override void Release()
        {
            // The base release runs before the timer is stopped.
            base.Release();
            // The handler is attached only when Move mode starts the timer, so it is detached only
            // when the timer is enabled. Removing a new delegate works because delegates compare
            // equal by target and method.
            if (myTimer.Enabled)
            {
                myTimer.Enabled = false;
                myTimer.Tick -= new EventHandler(myTimer_Tick);
                this.IsUpdating = false;
            }
            // Disposed whether or not it ever ran, since the control does not use it after
            // Release.
            myTimer.Dispose();
        }

        #region 界面声明
        private Label lab_ChannelTitle;
        private Label lab_FWtitle;
        private Label lab_FW;
        private Label lab_HWtitle;
        private Label lab_HW;
        private Label lab_Typetitle;
        private Label lab_Type;
        private Label lab_Powertitle;
        private Label lab_Power;
        private Label lab_ErrMarktitle;
        private Label lab_ErrMark;

        /// <summary>
        /// 图片按钮-显示公司logo
        /// </summary>
        private ImageButton btn_logo;
        private System.ComponentModel.IContainer components;
        #endregion
        /// <summary>
        /// 电台通道标签
        /// </summary>
        private System.Windows.Forms.Label lab_Channel;
        /// <summary>
        /// 定时器-刷新电台信号强度
        /// </summary>
        private System.Windows.Forms.Timer myTimer;
    }
}
