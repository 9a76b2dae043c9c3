/*
 * Draws a small battery icon whose color and fill height follow a status flag set through Voltage.
 * Each set repaints at once, and a value of 8 also advances a step counter so that repeated sets
 * animate a charging bar. OnPaintBackground renders into a cached bitmap via DrawData, which picks
 * the brush and fill height from the flag, then copies the bitmap to the screen. Clicking the
 * control shows a message built from a resource prefix and GetPowerStatusDescription for the
 * current flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace QUADATIA.UI.Controls
{
	public class ctlPPCBatteryStatusIndicator : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		// 当绘制到orange的时候需要变化
        private int blocks;//需要几行信号柱
		
	    /// <summary>
	    /// _mVoltage holds the raw flag, not a voltage. blocks is the charging step, kept in 0..3
	    /// by the Voltage setter, which makes the orange fill 0, 1/3, 2/3 or full.
	    /// </summary>
	    private int _mVoltage; //当前电量值
	    private Bitmap    bufferBmp;
		/// <summary>
		/// 构造函数
		/// </summary>
		public ctlPPCBatteryStatusIndicator()
		{
            InitializeComponent();
        }

        /// <summary>
        /// 设置和获取显示的电量值
        /// </summary>
        public int Voltage
        {
            set
            {
                //以前是把电压值按照Battery.voltage 存储下的值，现在仅仅按照
                //Battery.AcOnLine的值，直接传进来BATTERY_FLAG的值
                _mVoltage=value;
                // 充电的时候信号条在充电动画和满格间跳动
                if(value == 8)
                {
                    // The counter wraps, so a value of 3 goes to 4 and then becomes 0; any other
                    // flag leaves blocks where it was.
                    blocks++;
                    blocks%=4;
                }
                // Refresh repaints synchronously, so every set redraws, even when the value is
                // unchanged.
                Refresh();//进行重绘
            }
            get
            {
                return _mVoltage;
            }
        }
        /// <summary>
        /// 调用重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //使用双缓存，提高显示速度
            if (bufferBmp != null)
            {
                if (bufferBmp.Width != this.Width || bufferBmp.Height != this.Height)
                {
                    bufferBmp.Dispose();
                    bufferBmp = new Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                bufferBmp = new Bitmap(this.Width, this.Height);
            }
            Graphics bmpGraphics = Graphics.FromImage(bufferBmp);
            bmpGraphics.Clear(this.BackColor);
            DrawData(bmpGraphics, this.Width, this.Height);
            e.Graphics.DrawImage(bufferBmp, 0, 0);
            bmpGraphics.Dispose();
        }
        /// <summary>
        /// 绘制信号条
        /// </summary>
        /// <param name="e"></param>
        /// <param name="W"></param>
        private void DrawData(Graphics e, int W, int H)
        {
            // With a 38-pixel height, H becomes 34 and the full fill height tempL is 31. Integer
            // division then gives 20 for yellow (flag 2), 10 for red (flag 4), and 31*blocks/3 for
            // orange (flag 8).
            H -= 4;
            int tempL = H-3;//实际占的像素

            Brush myBrush;//定义颜色

            //根据当前信号绘制信号条的颜色和数组
            switch (Voltage)
            {
                // The product comes before the division in the yellow and orange cases so that
                // integer truncation happens only once.
                case 1:
                    myBrush = new SolidBrush(Color.Green);//充满的绿色
                    break;
                case 2:
                    myBrush = new SolidBrush(Color.Yellow);
                    tempL = tempL*2/3;
                    break;
                case 4:
                    myBrush = new SolidBrush(Color.Red);
                    tempL /= 3;
                    break;
                // 充电的时候信号条在充电动画和满格间跳动
                case 8:
                    myBrush = new SolidBrush(Color.Orange);
                    tempL = tempL*blocks/3;
                    break;
                // Any other flag, including 128, fills with the back color, so the body looks
                // empty.
                default:
                    myBrush = new SolidBrush(this.BackColor);
                    break;
            }
            Pen myPen = new Pen(Color.Black);
            //绘制信号外框
            e.DrawRectangle(myPen, W / 2-1, 1, 3, 2);
            // A 3x2 cap sits at the top centre above a body rectangle starting at y = 3. The fill
            // is anchored to the bottom at y = H + 2 - tempL, so for H = 34 a full bar spans y = 5
            // to 36.
            e.DrawRectangle(myPen, 1, 3, W - 2, H);
            //绘制信号内容
            e.FillRectangle(myBrush, 3, H+2-tempL, W - 5, tempL);


            myPen.Dispose();
            myBrush.Dispose();
        }
        /// <summary>
        /// 增加点击响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctlPPCBatteryStatusIndicator_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Properties.Resources.Msg_PPCBatterystatus + GetPowerStatusDescription(_mVoltage));
        }
        /// <summary>
        /// 获取电池状态
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static string GetPowerStatusDescription(int flag)
		{
			// Unlike DrawData, this also maps flag 128 to its own text; every value other than 1,
			// 2, 4, 8 and 128 gets the unknown text.
			switch( flag )
			{
				case 1:
				    return Properties.Resources.Txt_Battery_High;
				case 2:			
				    return Properties.Resources.Txt_Battery_Low;
				case 4:	
				    return Properties.Resources.Txt_Battery_Critical;
				case 8:	
					return Properties.Resources.Txt_Battery_Charging;
				case 128:	
					return Properties.Resources.Txt_Battery_None;
				default: 
					return Properties.Resources.Txt_Battery_Unknown;
			}
		}


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(938);
            this.Size = new System.Drawing.Size(38, 38);
            this.Click += new System.EventHandler(this.ctlPPCBatteryStatusIndicator_Click);

            this.ResumeLayout(false);
        }


	}
}
