/*
 * Runs a borderless dialog that walks a DallaRia GPS receiver connection through a series of query
 * stages on a background thread, switching indicator pictures from off to on as stages pass.
 * OnLoad sizes and centers the form, sets the first stage and starts TestProc. TestProc loops on
 * the shared fields run and ts, and repeats a stage whose receiver query fails until it succeeds.
 * All control changes and the final DialogResult go to the UI thread through Invoke. The cancel
 * picture's mouse handlers show pressed feedback, and its click clears run so the loop ends with
 * Cancel.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.Win32;

namespace QUADATIA.CommunicationLibrary
{
    public partial class frmTestDallaRia : Form
    {
        /// <summary>
        /// Ratio of the primary screen width to 240 pixels, set only on Windows CE; elsewhere it
        /// stays 1. For example, a 480-pixel-wide screen gives 2, so OnLoad makes the 220x100 base
        /// size 440x200.
        /// </summary>
        public double scale = 1;

        /// <summary>
        /// The test order is not the order declared here. It runs OEM_Connect, QUADATIAVersion,
        /// QUADATIAEndDay, QUADATIASetting, TestConnect, GetOMEInfo, QUADATIASupportCommand,
        /// QUADATIADatalink, Done.
        /// </summary>
        enum TestState
        {
            Idle,
            OEM_Connect,
            QUADATIAVersion,
            QUADATIAEndDay,
            QUADATIASetting,
            QUADATIASupportCommand,
            QUADATIADatalink,
            Done,
            TestConnect,
            GetOMEInfo
        }

        /// <summary>
        /// Window to center over; when null, OnLoad centers on the primary screen's working area
        /// instead.
        /// </summary>
        Form parentForm = null;
        /// <summary>
        /// Loop flag for TestProc, set by OnLoad and cleared by the cancel click; the worker thread
        /// reads it without locking.
        /// </summary>
        bool run = false;
        /// <summary>
        /// Current stage, written by OnLoad before the thread starts and afterwards only by
        /// TestProc.
        /// </summary>
        TestState ts = TestState.Idle;
        /// <summary>
        /// Receiver under test; when null, TestProc returns at once and sets no DialogResult.
        /// </summary>
        DallaRia gps = null;
        /// <summary>
        /// True between MouseDown and MouseUp on the cancel picture, so MouseMove shows the pressed
        /// image only while the button is held.
        /// </summary>
        bool pressed = false;

        public frmTestDallaRia(Form frmParent, DallaRia hostGpsObject)
        {
            InitializeComponent();
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                scale = Screen.PrimaryScreen.Bounds.Width / (double)240;
            }

            parentForm = frmParent;

            gps = hostGpsObject;

            // All six stage indicators start with the off image; TestProc swaps each to on when
            // its stage passes.
            this.picOEM.Image = picReg.Image = picID.Image = picExt.Image = picDatalink.Image = picVer.Image = QUADATIA.CommunicationLibrary.Properties.Resources.off;
            this.picCancel.Image = QUADATIA.CommunicationLibrary.Properties.Resources.Cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle rc;

            if (parentForm != null)
                rc = new Rectangle(parentForm.Left, parentForm.Top, parentForm.Width, parentForm.Height);
            else
                rc = Screen.PrimaryScreen.WorkingArea;

            // The base size matches the designer's 220x100 client size, scaled for the device.
            this.Size = new Size((int)(220 * scale), (int)(100 * scale));

            // Centering example: with rc at 0,0 sized 480x640 and a 440x200 form, Left is 20 and
            // Top is 220.
            this.Left = (rc.Width - this.Width) / 2 + rc.Left;
            this.Top = (rc.Height - this.Height) / 2 + rc.Top;

            // run and ts are set before the thread starts because TestProc reads both on its first
            // pass.
            run = true;
            ts = TestState.OEM_Connect;
            Thread th = new Thread(TestProc);
            // A background thread does not keep the process alive after the form closes.
            th.IsBackground = true;
            th.Start();

            base.OnLoad(e);
        }

        private void TestProc()
        {
            if (gps == null)
                return;

            while (run)
            {
                // Each pass handles one stage. A failed query leaves ts unchanged, so the next
                // pass sends the same query again.
                switch (ts)
                {
                    case TestState.OEM_Connect:
                        {
                            // Image changes go through Invoke because the controls belong to the
                            // UI thread. Exceptions from Invoke are caught and ignored, and the
                            // state still advances.
                            EventHandler eh = (b, ev) =>
                                {
                                    this.picOEM.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                };

                            try
                            {
                                this.Invoke(eh);
                            }
                            catch
                            {
                            }

                            // This stage sends no receiver command; it only lights the first
                            // indicator.
                            ts = TestState.QUADATIAVersion;
                            break;
                        }
                    case TestState.QUADATIAVersion:
                        {
                            if (gps.QuadatiaCmd.GetVersion())
                            {
                                EventHandler eh = (b, ev) =>
                                    {
                                        this.picVer.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                    };

                                try
                                {
                                    this.Invoke(eh);
                                }
                                catch
                                {
                                }

                                ts = TestState.QUADATIAEndDay;
                            }
                            break;
                        }
                    case TestState.QUADATIAEndDay:
                        {
                            if (gps.QuadatiaCmd.GetEndDay())
                            {
                                // The end-day query must succeed and the registration date's year
                                // must be 2009 or later; otherwise this stage repeats.
                                if (gps.QuadatiaCmd.Setting.RegistedDate.Year >= 2009)
                                {
                                    EventHandler eh = (b, ev) =>
                                        {
                                            this.picReg.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                        };

                                    try
                                    {
                                        this.Invoke(eh);
                                    }
                                    catch
                                    {
                                    }

                                    ts = TestState.QUADATIASetting;
                                }
                            }
                            break;
                        }
                    case TestState.QUADATIASetting:
                        {
                            // This stage has no indicator; success leads on to the board-specific
                            // setup.
                            if (gps.QuadatiaCmd.GetSetting())
                            {
                                ts = TestState.TestConnect;
                            }
                            break;
                        }
                    case TestState.TestConnect:
                        {
                            // This default next state covers board types not listed below, which
                            // keep the current analyzer, as NovAtel does.
                            ts = TestState.GetOMEInfo;

                            switch (gps.QuadatiaCmd.Setting.GpsBordType)
                            {
                                case GPSBordType.NovAtel:
                                    ts = TestState.GetOMEInfo;
                                    break;
                                case GPSBordType.Trimble:
                                    // For Trimble and MB500 boards, a matching protocol object is
                                    // built on the same communication port with the same CTS
                                    // value. ChangeAnalyzer then installs it, so the GetOMEInfo
                                    // queries use it.
                                    ProtocolTrimble ptr = new ProtocolTrimble(gps.Comm);
                                    ptr.CTS = gps.CTS;
                                    gps.ChangeAnalyzer(ptr);
                                    ts = TestState.GetOMEInfo;
                                    break;
                                case GPSBordType.MB500:
                                    ProtocolMagellan pmb = new ProtocolMagellan(gps.Comm);
                                    pmb.CTS = gps.CTS;
                                    gps.ChangeAnalyzer(pmb);
                                    ts = TestState.GetOMEInfo;
                                    break;
                            }
                        }
                        break;
                    case TestState.GetOMEInfo:
                        {
                            // Clears the analyzer log before the board information is read.
                            gps.DataAnalyzer.LogClear();
                            // Only the older-hardware branch fills gpsInfo, by ref, and nothing
                            // reads it afterwards.
                            GpsInformation gpsInfo = new GpsInformation();
                            bool b = false;

                            // At hardware version 8 or above, the GPS and IRTK settings queries
                            // must both succeed; && skips the IRTK query if the GPS query fails.
                            // The analyzer then reads board details from the stored property and
                            // firmware without sending a command. Below version 8, the board is
                            // queried directly.
                            if (gps.QuadatiaCmd.Setting.HardwareVersion >= 8)
                            {
                                b = gps.QuadatiaCmd.GetGPSSetting() && gps.QuadatiaCmd.GetIRTKSetting();

                                gps.DataAnalyzer.GetBordInformationNoCmd(gps.QuadatiaCmd.Setting.GpsProperty, gps.QuadatiaCmd.Setting.GpsFirmWare);
                            }
                            else
                            {
                                //首先获取GPS主板信息
                                b = gps.DataAnalyzer.GetBoardInformation(ref gpsInfo);
                            }

                            if (b)
                            {
                                EventHandler eh = (s, ev) =>
                                {
                                    this.picID.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                };

                                try
                                {
                                    this.Invoke(eh);
                                }
                                catch
                                {
                                }

                                ts = TestState.QUADATIASupportCommand;
                            }
                            break;
                        }
                    case TestState.QUADATIASupportCommand:
                        {
                            if (gps.QuadatiaCmd.GetSupportCmdList())
                            {
                                EventHandler eh = (s, ev) =>
                                    {
                                        this.picExt.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                    };

                                try
                                {
                                    this.Invoke(eh);
                                }
                                catch
                                {
                                }
                                ts = TestState.QUADATIADatalink;
                            }
                            break;
                        }
                    case TestState.QUADATIADatalink:
                        {
                            // Only the data-link query decides this stage; the result of the VPN
                            // link query is not checked.
                            if (gps.QuadatiaCmd.GetDataLink())
                            {
                                gps.QuadatiaCmd.GetVPNLink();

                                EventHandler eh = (s, ev) => {
                                    this.picDatalink.Image = QUADATIA.CommunicationLibrary.Properties.Resources.on;
                                };

                                try
                                {
                                    this.Invoke(eh);
                                }
                                catch
                                {
                                }

                                // On success this path sets OK and returns directly, so it skips
                                // the Cancel result set after the loop.
                                ts = TestState.Done;

                                Application.DoEvents();

                                EventHandler ehdone = (s, ev) =>
                                    {
                                        this.DialogResult = DialogResult.OK;
                                    };

                                try
                                {
                                    this.Invoke(ehdone);
                                }
                                catch
                                {
                                }

                                return;
                            }
                            break;
                        }
                }

                Application.DoEvents();
            }

            // The code reaches this point only when run becomes false, and the dialog then ends
            // with Cancel.
            EventHandler eh2 = (s, ev) =>
                {
                    this.DialogResult = DialogResult.Cancel;
                };

            try
            {
                this.Invoke(eh2);
            }
            catch
            {
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Pen pen = new Pen(Color.Black, 3);
            // The 3-pixel black frame stands in for the border the form lacks. Subtracting 3 keeps
            // the right and bottom edges of the thick line inside the form.
            e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 3, this.Height - 3);
            pen.Dispose();
        }

        private void picCancel_MouseDown(object sender, MouseEventArgs e)
        {
            picCancel.Image = QUADATIA.CommunicationLibrary.Properties.Resources.CancelPressed;
            pressed = true;
        }

        private void picCancel_MouseMove(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so the picture's client rectangle is
            // converted to screen coordinates before the comparison.
            Rectangle rc = new Rectangle(0, 0, picCancel.Width, picCancel.Height);

            rc = picCancel.RectangleToScreen(rc);

            // Dragging off the button while holding it shows the normal image, and dragging back
            // on shows the pressed image again.
            picCancel.Image = pressed && rc.Contains(Control.MousePosition) ? QUADATIA.CommunicationLibrary.Properties.Resources.CancelPressed : QUADATIA.CommunicationLibrary.Properties.Resources.Cancel;
        }

        private void picCancel_MouseUp(object sender, MouseEventArgs e)
        {
            picCancel.Image = QUADATIA.CommunicationLibrary.Properties.Resources.Cancel;
            pressed = false;
        }

        private void picCancel_Click(object sender, EventArgs e)
        {
            // Unless the current pass completes the final stage, TestProc leaves its loop after
            // this pass and sets DialogResult to Cancel.
            run = false;//使用循环中断
            Protocol<DallaRiaData>.Running = false;//中断GPS板读取数据循环
        }
    }
}
