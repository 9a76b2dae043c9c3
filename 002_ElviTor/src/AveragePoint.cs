/*
 * Holds one averaged point: a projected x/y/h, a geodetic B/L/H, per-axis RMS values, a GPS
 * position type used for quality control, and a timestamp. The parameterless constructor keeps the
 * defaults, which are empty XYH and BLH objects, UNKNOWN type and the time of creation.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using QUADATIA;
using QUADATIA.Win32;
using ElviTor.Properties;
using QUADATIA.Data;

namespace ElviTor
{
    /// <summary>
    /// 平滑点
    /// </summary>
    public class AveragePoint
    {
        /// <summary>
        /// These are the RMS values for x, y and h as passed to the full constructor (xrms, yrms,
        /// hrms). The parameterless constructor leaves them at 0.
        /// </summary>
        public double dx;
        public double dy;
        public double dh;
        //算出的xyh
        public XYH xyh =new XYH();
        //算出的BLH
        public BLH blh = new BLH();
        //质量控制
        public GpsPositionType GpsPosType = GpsPositionType.UNKNOWN;
        public DateTime DT=DateTime.Now;
        public AveragePoint()
        { }

        public AveragePoint(double x, double y, double h, double b, double l, double h84, double xrms, double yrms, double hrms, GpsPositionType gpt, DateTime time)
        {
            xyh.x = x;
            xyh.y = y;
            xyh.h = h;
            blh.B = b;
            blh.L = l;
            blh.H = h84;
            dx = xrms;
            dy = yrms;
            dh = hrms;
            GpsPosType = gpt;
            DT = time;
        }
    }
}
