/*
 * Draws a compass dial with a triangular pointer that is turned by the Azimuth property, in
 * radians. OnPaintBackground renders into a cached off-screen bitmap sized to the control, then
 * copies it to the screen. DrawData clears that bitmap, draws the dial with DrawSkyCicle and then
 * the pointer with DrawPointer. DrawPointer places the pointer corners through AzinEle2XY, which
 * maps an angle in degrees and a radial value onto a 180-unit square scaled to the control width.
 * Setting Azimuth does not repaint by itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace QUADATIA.UI.Controls
{
	/// <summary>
	/// Summary description for Compass.
	/// </summary>
	public class ctlCompass : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// 当前方位角，单位：弧度
		/// </summary>
		public double _Azimuth;
		


		/// <summary>
		/// Off-screen bitmap reused across paints; it is replaced only when the control's width or
		/// height no longer matches it.
		/// </summary>
		private Bitmap bufferBmp;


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
            Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(998);
            this.Size = new System.Drawing.Size(123, 123);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// 方位角,弧度
		/// </summary>
		public double Azimuth
		{
			set
			{
				_Azimuth=value;
			}
			
			get
			{
				return _Azimuth;
			}
		}


		public ctlCompass()
		{
			InitializeComponent();
		}

		
		
		
		/// <summary>
		/// 绘制控件的背景
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//使用双缓存，提高显示速度
			if (bufferBmp != null)
			{
				// On a resize the old bitmap is disposed before a new one is made, so its GDI
				// resources are not held until collection.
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
			// Only the width is passed, so the dial is laid out as a square of that width; any
			// height beyond the width stays background color.
			DrawData(bmpGraphics, this.Width);
			e.Graphics.DrawImage(bufferBmp, 0, 0);
			bmpGraphics.Dispose();
		}
		
		/// <summary>
		/// 绘制控件的内容
		/// </summary>
		/// <param name="e"></param>
		/// <param name="W"></param>
		private void DrawData(Graphics e, int W)
		{
			Pen Pen_BLACK = new Pen(Color.Black);
			Pen Pen_Blue = new Pen(Color.Blue);
			Pen Pen_orange = new Pen(Color.Orange);
			Pen Pen_GreenYellow = new Pen(Color.GreenYellow);
			Pen Pen_GREEN = new Pen(Color.Green);
			Brush brushWHITE = new SolidBrush(Color.White);
			Font FONT;
			FONT = this.Font;
			e.Clear(this.BackColor);
			DrawSkyCicle(W, e);
			DrawPointer(W, e);
			e.Dispose();
			brushWHITE.Dispose();
			Pen_BLACK.Dispose();
			Pen_Blue.Dispose();
			Pen_orange.Dispose();
			Pen_GreenYellow.Dispose();
			Pen_GREEN.Dispose();
		}
		
		
		
		
		/// <summary>
		/// 方位角,高度角到控件位置的转换
		/// </summary>
		/// <param name="Azi"></param>
		/// <param name="Ele"></param>
		/// <param name="W"></param>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		public void AzinEle2XY(double Azi, int Ele, int W, ref double X, ref double Y)
		{
			double Ag, Rg;
			// Ag = 450 - Azi degrees, so Azi 0 points straight up and larger Azi turns clockwise.
			// The radius is 90 - Ele, so Ele 90 is the centre and Ele 0 the rim. For Azi 0, Ele 20
			// and W 180: X = 90, Y = 90 - 70 = 20. With W 123 the ratio is about 0.683, giving
			// about (61.5, 13.7).
			Ag = (360 - (Azi - 90));
			Rg = (Ag / 180) * Math.PI;
			X = 90 + (90 - Ele) * Math.Cos(Rg);
			Y = 90 - (90 - Ele) * Math.Sin(Rg);
			
			double PixelRatio = W / 180.0; // ctlCompass的宽度为180个象素
			
			
			X = X * PixelRatio;
			Y = Y * PixelRatio;

		}
		
		
		/// <summary>
		/// 绘制圆(中心在控件中心)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="r"></param>
		/// <param name="g"></param>
		/// <param name="p"></param>
		public void DrawCicle(int x, int y, int r, Graphics g, Pen p)
		{
			g.DrawEllipse(p, x - r, y - r, 2 * r, 2 * r);
		}

		
		/// <summary>
		/// 绘制填充圆(中心在控件中心)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="r"></param>
		/// <param name="g"></param>
		/// <param name="p"></param>
		public void FillCicle(int x, int y, int r, Graphics g, Pen p)
		{
			Brush b = new SolidBrush(p.Color);
			g.FillEllipse(b, x - r, y - r, 2 * r, 2 * r);
			
		}
		

		
		/// <summary>
		/// 绘制天空圆盘
		/// </summary>
		/// <param name="w"></param>
		/// <param name="gskypic"></param>
		public void DrawSkyCicle(int w, Graphics gskypic)
		{
			Pen Pen_BLACK = new Pen(Color.Black);
			Pen Pen_WHITE = new Pen(this.BackColor);
			//外接正方形2边的长度
			//连线通过圆心,连线距离外接正方形定点=外接正方形边长*(1-总长/2),后取整得到2端点坐标
			double rtempText = 0.5 - 1 / (2 * System.Math.Sqrt(2));
			// rtempText = 0.5 - 1/(2*sqrt 2), about 0.1464, is where a 45-degree diagonal through
			// the centre meets a circle of radius w/2. So the two diagonals end on the rim; for w
			// = 123 the ends are (19,19) and (104,104).
			int stempText = (int)(w * rtempText) + 1;
			gskypic.DrawLine(Pen_BLACK, stempText, stempText, w - stempText, w - stempText);
			gskypic.DrawLine(Pen_BLACK, w - stempText, stempText, stempText, w - stempText);
			gskypic.DrawLine(Pen_BLACK, 1, w / 2, w, w / 2);
			gskypic.DrawLine(Pen_BLACK, w / 2, 1, w / 2, w);
			// The outer circle uses radius w/2 - 1 so it stays inside the bitmap. The filled disk
			// 10 pixels smaller, in the back color, covers the inner part of the four lines,
			// leaving only short ticks in a ring at the rim; for w = 123 the radii are 60 and 50
			// around (61,61).
			DrawCicle(w / 2, w / 2, w / 2 - 1, gskypic, Pen_BLACK);
			FillCicle(w / 2, w / 2, w / 2 - 11, gskypic, Pen_WHITE);
			Brush brush_BLACK = new SolidBrush(Color.Black);
			
			Pen_BLACK.Dispose();
			Pen_WHITE.Dispose();

		}
		
		/// <summary>
		/// 绘制方向标
		/// </summary>
		/// <param name="w"></param>
		/// <param name="gskypic"></param>
		public void DrawPointer(int w, Graphics gskypic)
		{
			Pen Pen_BLACK = new Pen(Color.Black);
			
			// 当前方位角
			double curAzimuth = -Azimuth;
			// Azimuth is negated before it is converted to degrees, so the pointer turns opposite
			// to the stored value. The control's Width is used for placement rather than w; the
			// two are equal when called from DrawData.
			double Ag;
			//转为角度
			Ag = curAzimuth * 180 / Math.PI;
			double Azian, Azibn, Aziay, Azibx, Aziby, Elian, Elibn, Eliby, Elibx;
			Azian = 0;
			Azibn = 0;
			Aziay = 0;
			Azibx = 0;
			Aziby = 0;
			Elian = 0;
			Elibn = 0;
			Eliby = 0;
			Elibx = 0;
			// Four corners are placed. The tip is at angle Ag with radial 20, so it lies 70 units
			// from the centre. The two side corners are at Ag+225 and Ag+135 with radial 60 (30
			// units out), and the tail is at Ag+180 with radial 80 (10 units out). Each call
			// writes an X then a Y into the two ref variables, whatever their names.
			AzinEle2XY(0 + Ag, 20, Width, ref Azian, ref Azibn);
			AzinEle2XY(225 + Ag, 60, Width, ref Aziay, ref Azibx);
			AzinEle2XY(180 + Ag, 80, Width, ref Aziby, ref Elian);
			AzinEle2XY(135 + Ag, 60, Width, ref Elibn, ref Eliby);
			//绘制3角形
			gskypic.DrawLine(Pen_BLACK, (int)(Azian), (int)(Azibn), (int)(Aziay), (int)(Azibx));
			// The outline joins the tip to the other three corners and each side corner to the
			// tail, giving an arrowhead split along its axis.
			gskypic.DrawLine(Pen_BLACK, (int)(Azian), (int)(Azibn), (int)(Aziby), (int)(Elian));
			gskypic.DrawLine(Pen_BLACK, (int)(Azian), (int)(Azibn), (int)(Elibn), (int)(Eliby));
			gskypic.DrawLine(Pen_BLACK, (int)(Aziay), (int)(Azibx), (int)(Aziby), (int)(Elian));
			gskypic.DrawLine(Pen_BLACK, (int)(Elibn), (int)(Eliby), (int)(Aziby), (int)(Elian));
			//填充三角形
			Brush Brush_BLACK = new SolidBrush(Color.Black);
			// Only the tip, the Ag+225 side corner and the tail are filled, so one half of the
			// arrowhead is solid black and the other stays hollow.
			Point[] polyPoints = new Point[3];
			polyPoints[0].X = (int)(Azian);
			polyPoints[0].Y = (int)(Azibn);
			polyPoints[1].X = (int)(Aziay);
			polyPoints[1].Y = (int)(Azibx);
			polyPoints[2].X = (int)(Aziby);
			polyPoints[2].Y = (int)(Elian);
			gskypic.FillPolygon(Brush_BLACK, polyPoints);
			Brush_BLACK.Dispose();
			Pen_BLACK.Dispose();
		}
	}
}
