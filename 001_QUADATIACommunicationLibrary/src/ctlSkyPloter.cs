/*
 * Draws a satellite sky plot: a polar chart of azimuth and elevation, drawn into an off-screen
 * bitmap that is copied to the control on each background paint, with each satellite shown as a
 * colored marker and its PRN number. The markers are made once into an ImageList, and the marker
 * index is picked from the satellite's status or L1 signal-to-noise ratio and from its PRN range.
 * RealTimeData holds the latest message of a type, passes it to subscribers whenever GetNew is
 * set, and a one-shot timer replaces it with an empty message if no new one comes in time.
 * QuadatiaTS wraps a serial port and reads all pending bytes while a shared CommTransStatus marks
 * a read as in progress, so overlapping reads are turned away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Satellites in Ephemeris are plotted only if their elevation is at least LimitedElevation and
    /// their PRN group is switched on by IsViewGPS, IsViewSBAS or IsViewGlonass; scale enlarges the
    /// markers on Windows CE screens wider than 240 pixels.
    /// </summary>
    public class ctlSkyPloter : UserControl
    {
        public List<satellite> Ephemeris;
        /// <summary>
        /// Off-screen buffer kept across paints and rebuilt only when the control's size changes.
        /// </summary>
        private Bitmap bufferBmp;
        private IContainer components;
        public ImageList Images
        {
            get { return _images; }
            private set { _images = value; }
        }
        public double scale = 1.0;
        public int Elevation = 5;
        public int LimitedElevation = 5;
        public bool IsViewGPS = true,
                    IsViewGlonass = true,
                    IsViewSBAS = true;
        private ImageList _images = new ImageList();
        public ctlSkyPloter()
        {
            InitializeComponent();
            Ephemeris = new List<satellite>();
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // For example, a 480-pixel-wide screen gives scale 2, so markers become 40 by 40
                // pixels.
                scale = Screen.PrimaryScreen.Bounds.Width / 240.0;
            }
            GenerateImages();
        }

        private void GenerateImages()
        {
            // Must run after scale is set in the constructor, because the marker size is fixed
            // here and the images are not rebuilt later.
            Images.ImageSize = new System.Drawing.Size((int)(20 * scale), (int)(20 * scale));
            // One less than the width so that the right and bottom edges of the outline still fall
            // inside the bitmap.
            int rSize = Images.ImageSize.Width - 1;
            Color[] colors = new Color[]
                          { 
                              Color.Green,
                              Color.Lime,
                              Color.Orange,
                              Color.Red
                          };
            // Eight markers in all: index i takes color i / 2 and shape i % 2, so even indexes are
            // circles and odd ones squares; for example, index 5 is an orange square.
            int count = colors.Length * 2;
            Pen outlinePen = new Pen(Color.Black);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            FillAndDrawStuff[] fadsFuncs = new FillAndDrawStuff[]
                                           {
                                               FillAndDrawEllipse,
                                               FillAndDrawRectangle
                                           };
            for (int i = 0; i < count; i++)
            {
                Bitmap objBitmap = new Bitmap(Images.ImageSize.Width, 
                                              Images.ImageSize.Height);
                Graphics g = Graphics.FromImage(objBitmap);
                solidBrush.Color = colors[i / 2];
                // The white background is keyed out as transparent by DrawImage when the marker is
                // drawn on the plot.
                g.Clear(Color.White);
                fadsFuncs[i % 2](g, solidBrush, outlinePen, 0, 0, rSize, rSize);
                Images.Images.Add(objBitmap);
                g.Dispose();
            }
        }

        /// <summary>
        /// All drawing happens here rather than in OnPaint: the plot is drawn into the buffer and
        /// copied in one step.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.bufferBmp != null)
            {
                if (this.bufferBmp.Width != this.Width || this.bufferBmp.Height != this.Height)
                {
                    this.bufferBmp.Dispose();
                    this.bufferBmp = new Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                this.bufferBmp = new Bitmap(this.Width, this.Height);
            }
            Graphics g = Graphics.FromImage(this.bufferBmp);
            g.Clear(this.BackColor);
            if (Ephemeris != null)
            {
                // Only the width is passed, so the plot is scaled to the control's width and
                // assumes a roughly square control.
                DrawData(g, Width);
            }
            e.Graphics.DrawImage(this.bufferBmp, 0, 0);
            g.Dispose();
        }

        /// <summary>
        /// Any exception thrown while drawing is caught and dropped, so a failure leaves whatever
        /// was already drawn.
        /// </summary>
        void DrawData(Graphics e, int W)
        {
            try
            {
                Pen myPen = new Pen(Color.Black);
                System.Drawing.SolidBrush brush = new SolidBrush(Color.White);
                e.Clear(this.BackColor);
                DrawSkyCicle(W, e, myPen);
                double x = 0;
                double y = 0;
                for (int i = 0; i < Ephemeris.Count; i++)
                {
                    satellite sat = Ephemeris[i];
                    // Satellites below the dashed limit circle are not drawn.
                    if (sat.Elevation < LimitedElevation) { continue; }
                    int index = -1;
                    index = GetImageIndexBySatInfo(sat);
                    if (index == -1)
                    {
                        continue;
                    }
                    Bitmap bmp = Images.Images[index] as Bitmap;
                    if (bmp == null)
                    {
                        continue;
                    }
                    AzinEle2XY(sat.Azimuth, sat.Elevation, W, ref x, ref y);
                    DrawImage(e, bmp, (int)x, (int)y, Color.White);
                    // The size of the PRN text is measured so the number can be centered on the
                    // satellite's marker.
                    SizeF sz = e.MeasureString(sat.Prn.ToString(), this.Font);
                    e.DrawString(Ephemeris[i].Prn.ToString(),
                                 this.Font,
                                 brush,
                                 (float)x - sz.Width / 2,
                                 (float)y - sz.Height / 2);
                }
                brush.Dispose();
                myPen.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps azimuth in degrees clockwise from north and elevation in degrees to pixels, with
        /// the zenith at the center and distance from the center growing with 90 - Ele. For
        /// example, with W = 180, Azi 0 and Ele 0 give arc = 2.5π and X = 90, Y = 0 (top edge,
        /// north), while Azi 90 and Ele 30 give arc = 2π and X = 150, Y = 90 (east).
        /// </summary>
        public void AzinEle2XY(int Azi, int Ele, int W, ref double X, ref double Y)
        {
            double fz = 360 - (Azi - 90);
            double arc = fz / 180 * Math.PI;

            X = 90 + (90 - Ele) * Math.Cos(arc);
            Y = 90 - (90 - Ele) * Math.Sin(arc);

            // The math works on a 180-unit square that is then scaled to W, so both axes use the
            // width.
            double Rate = W / 180.0;
            X = X * Rate;
            Y = Y * Rate;
        }

        /// <summary>
        /// 画一个圆
        /// </summary>
        public void DrawCircle(int x, int y, int r, System.Drawing.Graphics g, System.Drawing.Pen p)
        {
            g.DrawEllipse(p, x - r, y - r, 2 * r, 2 * r);
        }
        /// <summary>
        /// 将带背景色的图像画到指定坐标
        /// </summary>
        /// <param name="x">相对于底板的X坐标</param>
        /// <param name="y">相对于底板的Y坐标</param>
        private void DrawImage(Graphics g, Image srcImg, int x, int y, Color mask)
        {
            ImageAttributes attr = new ImageAttributes();
            attr.SetColorKey(mask, mask);
            g.DrawImage(
                        srcImg,
                        new System.Drawing.Rectangle(
                            x - srcImg.Width / 2,
                            y - srcImg.Height / 2,
                            srcImg.Width,
                            srcImg.Height
                        ),
                        0,
                        0,
                        srcImg.Width,
                        srcImg.Height,
                        GraphicsUnit.Pixel,
                        attr
                       );
        }

        /// <summary>
        /// 绘制圆盘
        /// </summary>
        public void DrawSkyCicle(int w, System.Drawing.Graphics gskypic, Pen MyPen)
        {
            // The value is 0.5 - 1/(2√2), about 0.1464, which places the diagonal ends where the
            // 45° lines meet the outer circle; for w = 180, d = 27 and e = 153.
            double pi = 0.5 - 1.0 / (2.0 * Math.Sqrt(2.0));
            int d = (int)(w * pi) + 1;
            int e = w - d;
            int o = w / 2;
            gskypic.DrawLine(MyPen, d, d, e, e);
            gskypic.DrawLine(MyPen, e, d, d, e);
            gskypic.DrawLine(MyPen, 1, o, w, o);
            gskypic.DrawLine(MyPen, o, 1, o, w);
            // Radii o, w/3 and w/6 match elevations 0, 30 and 60 under the mapping in AzinEle2XY,
            // which is why the inner rings are labelled "30" and "60".
            DrawCircle(o, o, o - 1, gskypic, MyPen);
            DrawCircle(o, o, w / 3, gskypic, MyPen);
            DrawCircle(o, o, w / 6, gskypic, MyPen);

            Pen MyLimitPen = new Pen(Color.Red);
            MyLimitPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            //绘制限角度
            double e0 = 90 - LimitedElevation;
            e0 = e0 / 90;
            // For LimitedElevation 5 and w = 180: e0 = 85/90 and r = (int)(85 - 1) = 84.
            int r = (int)(e0 * o - 1);
            DrawCircle(w / 2, o, r, gskypic, MyLimitPen);

            MyLimitPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            e0 = 90 - Elevation;
            e0 = e0 / 90;
            o = w / 2;
            r = (int)(e0 * o - 1);

            DrawCircle(w / 2, w / 2, r, gskypic, MyLimitPen);
            MyLimitPen.Dispose();

            System.Drawing.Brush myBrush = new System.Drawing.SolidBrush(Color.Black);
            int hG = w / 2;
            gskypic.DrawString("N", this.Font, myBrush, hG + 2, 2); //North
            gskypic.DrawString("E", this.Font, myBrush, w - 10, hG); //East
            gskypic.DrawString("W", this.Font, myBrush, 2, hG); //West
            gskypic.DrawString("S", this.Font, myBrush, hG + 2, w - 15); //South
            gskypic.DrawString("30", this.Font, myBrush, hG + w / 3 + 2, hG);
            gskypic.DrawString("60", this.Font, myBrush, hG + w / 6 + 2, hG);
        }

        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="g">绘图GDI句柄</param>
        /// <param name="b">填充背景的画刷</param>
        /// <param name="p">描边的画笔</param>
        /// <param name="x">椭圆X坐标</param>
        /// <param name="y">椭圆Y坐标</param>
        /// <param name="w">椭圆宽度</param>
        /// <param name="h">椭圆高度</param>
        private void FillAndDrawEllipse(
            Graphics g, Brush b, Pen p, int x, int y, int w, int h)
        {
            g.FillEllipse(b, x, y, w, h);
            g.DrawEllipse(p, x, y, w, h);
        }

        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="g">绘图GDI句柄</param>
        /// <param name="b">填充背景的画刷</param>
        /// <param name="p">描边的画笔</param>
        /// <param name="x">矩形X坐标</param>
        /// <param name="y">矩形Y坐标</param>
        /// <param name="w">矩形宽度</param>
        /// <param name="h">矩形高度</param>
        private void FillAndDrawRectangle(
            Graphics g, Brush b, Pen p, int x, int y, int w, int h)
        {
            g.FillRectangle(b, x, y, w, h);
            g.DrawRectangle(p, x, y, w, h);
        }

        /// <summary>
        /// Returns an index into Images, or -1 when the satellite's group is hidden. A nonzero
        /// Status is used directly as the index; with Status 0 the index comes from the L1 SNR in
        /// steps of 10 dB above 21, using integer division. For example, SNR 45 gives 3 - 2 = 1 and
        /// index 2 (lime circle), SNR 60 or more gives index 0 (green), and SNR 20 gives (-1)/10 =
        /// 0, so index 6 (red).
        /// </summary>
        public int GetImageIndexBySatInfo(satellite sat)
        {
            int index = (int)sat.Status;
            if (index == 0)
            {
                index = Math.Max(0, 
                    3 - Math.Max(0, (sat.SignalToNoiseL1 - 21) / 10)) * 2;
            }
            // PRNs up to 32 are controlled by IsViewGPS and 33 to 64 by IsViewSBAS.
            if ((sat.Prn <= 32 && !IsViewGPS) ||
                (sat.Prn >= 33 && sat.Prn <= 64 && !IsViewSBAS))
                return -1;
            if (sat.Prn >= 65 && sat.Prn <= 96)
            {
                if (IsViewGlonass)
                {
                    // Odd indexes are the square versions of the same color, so PRNs 65 to 96 are
                    // shown as squares.
                    index = index + 1;
                }
                else
                    return -1;
            }
            return index;
        }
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
            this.SuspendLayout();
            // 
            // ctlSkyPloter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ctlSkyPloter";
            this.Size = new System.Drawing.Size(188, 180);
            this.ResumeLayout(false);
        }

        #endregion

        private delegate void FillAndDrawStuff(
            Graphics g, Brush b, Pen p, int x, int y, int w, int h);
    }

    /// <summary>
    /// Holds the latest message in Data and its freshness flag; when the time-out passes without a
    /// new message, Data is reset to a new MSG and subscribers are notified again.
    /// </summary>
    public class RealTimeData<MSG> where MSG : new()
    {
        /// <summary>
        /// One-shot timer that starts disabled and is armed on each new message.
        /// </summary>
        private System.Threading.Timer w;

        /// <summary>
        /// Time-out in milliseconds; -1 is stored as is and equals Timeout.Infinite, so a timer
        /// armed with it never fires.
        /// </summary>
        private int m_dTimeOut = 3000;

        private bool m_blNewMessage = false;

        private double m_dUpdateTickCount = 0;

        public MSG Data = new MSG();

        /// <summary>
        /// Holds Environment.TickCount taken when GetNew was last set to true.
        /// </summary>
        public double PassMiliSecond
        {
            get { return m_dUpdateTickCount; }
            set { m_dUpdateTickCount = value; }
        }

        /// <summary>
        /// Read and written in seconds while stored in milliseconds; the default 3000 reads as 3,
        /// and -1 passes through in both directions.
        /// </summary>
        public int TimeOut
        {
            get
            {
                if (m_dTimeOut == -1) return m_dTimeOut;
                return m_dTimeOut / 1000;
            }
            set
            {
                if (value == -1)
                {
                    m_dTimeOut = value;
                    return;
                }
                m_dTimeOut = value * 1000;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer expires, and acts only if no later reset has
        /// cleared the flag.
        /// </summary>
        private void TimeCheck(object status)
        {
            if (GetNew)
            {
                w.Change(Timeout.Infinite, Timeout.Infinite);
                Data = new MSG();
                // Goes through the setter, so subscribers also receive the emptied Data.
                GetNew = false;
            }
        }

        /// <summary>
        /// Setting true restamps the time and restarts the time-out; setting either value then
        /// notifies each subscriber with the current Data.
        /// </summary>
        public bool GetNew
        {
            get
            {
                return m_blNewMessage;
            }
            set
            {
                if (value)
                {
                    m_dUpdateTickCount = System.Environment.TickCount;
                    // Stopping the timer before re-arming it restarts the full time-out from this
                    // message.
                    w.Change(Timeout.Infinite, Timeout.Infinite);
                    w.Change(m_dTimeOut, Timeout.Infinite);
                }

                if (!CommLibGlobal.Demo && 
                    typeof(MSG) != typeof(System.DateTime))
                {
                    // When the RegistEnd to Now span is negative in days, the setter returns here:
                    // subscribers are not notified and the flag keeps its old value, though the
                    // timer was already re-armed.
                    if ((CommLibGlobal.RegistEnd - CommLibGlobal.Now).Days < 0)
                        return;
                }

                if (dc != null)
                {
                    List<GetNewDataHandler> list =
                            new List<GetNewDataHandler>();
                    // Each handler is called separately so one that throws does not stop the rest.
                    foreach (Delegate d in dc.GetInvocationList())
                    {
                        GetNewDataHandler handler = d as GetNewDataHandler;
                        try
                        {
                            handler.Invoke(Data);
                        }
                        catch (System.ObjectDisposedException)
                        {
                            // Handlers whose target has been disposed are collected and
                            // unsubscribed after the loop, because the delegate list cannot change
                            // while it is being walked.
                            list.Add(handler);
                        }
                        catch (System.InvalidOperationException)
                        {
                            //evc消息泵未处理
                        }
                        catch (Exception e)
                        {
                            e.ToString();
                        }
                    }
                    if (list.Count > 0)
                    {
                        foreach (GetNewDataHandler handler in list)
                        {
                            dc -= handler;
                        }
                    }
                }
                // Stored only after notifying, so handlers still see the previous value of GetNew.
                m_blNewMessage = value;
            }
        }

        private GetNewDataHandler dc;
        public delegate void GetNewDataHandler(MSG m);

        public event GetNewDataHandler GetNewData
        {
            // Synchronized accessors lock on the instance while changing the handler list.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { dc += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { dc -= value; }
        }

        public RealTimeData()
        {
            w = new System.Threading.Timer(new TimerCallback(TimeCheck), null,
                          Timeout.Infinite, Timeout.Infinite);
        }
    }

    /// <summary>
    /// Sets up the serial port given to it and reads incoming bytes into a handler, optionally
    /// keeping a copy in a bounded buffer.
    /// </summary>
    public class QuadatiaTS
    {
        protected const int MAXBLOCK = 4096;
        protected SerialPort m_comm;

        protected ProtocolTS _mainProtocol;
        /// <summary>
        /// Copy of received bytes kept only while UsingAnalyzer is set.
        /// </summary>
        protected List<byte> _bzBuffer = new List<byte>(MAXBLOCK);

        public bool blOverDay;
        public bool UsingAnalyzer;

        /// <summary>
        /// The volatile reference lets threads see a replaced status object; its Status and Mode
        /// decide whether OnComm reads.
        /// </summary>
        public volatile CommTransStatus CTS = new CommTransStatus();

        public QuadatiaTS(SerialPort comm, ProtocolTS mp)
        {
            m_comm = comm;
            // Sets the line terminator to CR LF and the write and read time-outs to 1 and 3
            // seconds.
            m_comm.NewLine = "\r\n";
            m_comm.WriteTimeout = 1000;
            m_comm.ReadTimeout = 3000;
            _mainProtocol = mp;
        }

        /// <summary>
        /// Reports whether the port is already open; it does not open it.
        /// </summary>
        public bool Open()
        {
            return m_comm.IsOpen;
        }

        public void Close()
        {
            m_comm.Close();
        }

        private void OnComm(SerialPort device, int count)
        {
            // Returns without reading when blOverDay is set, the port is closed, a read is already
            // in progress or the mode is not Data.
            if (blOverDay || !m_comm.IsOpen)
                return;
            if (CTS.Status == CommTransStatus.RunStatus.Reading)
                return;
            if (CTS.Mode != CommTransStatus.RunMode.Data)
                return;

            try
            {
                CTS.Status = CommTransStatus.RunStatus.Reading;
                // Reads exactly what is pending at this moment; zero pending bytes gives an empty
                // array.
                int length =
                    m_comm.BytesToRead;
                byte[] bytBuffer = new byte[length];
                m_comm.Read(bytBuffer, 0, length);

                if (UsingAnalyzer)
                {
                    // Once the copy passes 80% of MAXBLOCK (more than 3276 bytes) it is cleared
                    // before appending, so it stays near its starting capacity.
                    if (_bzBuffer.Count > MAXBLOCK * 0.8)
                    {
                        _bzBuffer.Clear();
                    }
                    _bzBuffer.AddRange(bytBuffer);
                }
                RaiseEventOnData(bytBuffer);
                bytBuffer = null;
            }
            catch (Exception e)
            {
                // The error message and stack trace are appended to minierr.log in the current
                // path.
                QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + "minierr.log",
                "胡工腳늅摸낍놓迦：" + e.Message + "  " + e.StackTrace + "\r\n");
            }
            finally
            {
                // Always returns the status to Idle, even after an exception, so the next call can
                // read.
                CTS.Status = CommTransStatus.RunStatus.Idle;
            }
        }

        /// <summary>
        /// Receives each chunk read by OnComm.
        /// </summary>
        protected void RaiseEventOnData(byte[] commData)
        {
        }
    }
}
