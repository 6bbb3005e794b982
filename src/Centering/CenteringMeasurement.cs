/*
 * Holds one horizontal and vertical angle pair, set at construction, and hands it to the COGO code
 * as a Cogo.CogoAng.
 */
using Melvovex.TotalStation.Calc.CogoCalc;

namespace Melvovex.TotalStation.Calc.Centering
{
    public class CenteringMeasurement
    {
        public double Ha { get; private set; }
        public double Va { get; private set; }
        /// <summary>
        /// Both angles default to 1e-37.
        /// </summary>
        public CenteringMeasurement() : this(1e-37, 1e-37)
        {
        }
        public CenteringMeasurement(double ha, double va)
        {
            Ha = ha;
            Va = va;
        }
        internal Cogo.CogoAng ToCogoAng() => new Cogo.CogoAng() { Ha = Ha, Va = Va };
    }
}
