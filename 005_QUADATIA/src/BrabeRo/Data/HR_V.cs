/*
 * HR_V holds a horizontal and a vertical angle. HR_V_SD wraps one HR_V behind its HR and V
 * properties, adds a slope distance, and derives a horizontal distance from the two.
 */
using System;
using QUADATIA.Data;

namespace BrabeRo.Data
{
    public struct HR_V
    {
        public double HorAngle;
        public double VertAngle;
        public HR_V(double hor, double vert)
        {
            HorAngle = hor;
            VertAngle = vert;
        }
    }

    public struct HR_V_SD
    {
        HR_V angle;

        public double HR
        {
            get { return angle.HorAngle; }
            set { angle.HorAngle = value; }
        }

        public double V
        {
            get { return angle.VertAngle; }
            set { angle.VertAngle = value; }
        }

        public double SlopeDist;

        /// <summary>
        /// Math.Cos takes radians, so V is measured from the horizontal plane: SlopeDist 100 with V
        /// = 0 gives 100, and with V = π/3 it gives 50.
        /// </summary>
        public double Horizon_Dist
        {
            get
            {
                return SlopeDist * Math.Cos(angle.VertAngle);
            }
        }
    }
}
