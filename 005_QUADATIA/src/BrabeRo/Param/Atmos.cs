/*
 * Plain holder of three public fields, with T starting at 20 and AP at 1013.25.
 */
using System.Windows.Forms;
using QUADATIA.Data;

namespace BrabeRo.Param
{
    public class Atmos
    {
        public Atmos()
        {

        }
        public double PPM;
        public double T = 20;
        public double AP = 1013.25;
    }
}
