/*
 * Holds a horizontal and vertical angle with a direction tag, set only at construction, and passes
 * the two angles to the COGO code as a Cogo.CogoAng.
 */
using Melvovex.TotalStation.Calc.CogoCalc;

namespace Melvovex.TotalStation.Calc.Centering
{
    public class CenteringLine
    {
        public double Ha { get; private set; }
        public double Va { get; private set; }
        public CenteringLineDirection Direction { get; private set; }
        public CenteringLine() : this(1e-37, 1e-37, CenteringLineDirection.None)
        {
        }
        public CenteringLine(double ha, double va, CenteringLineDirection direction)
        {
            Ha = ha;
            Va = va;
            Direction = direction;
        }
        /// <summary>
        /// Direction is not carried over; only the two angles reach the struct.
        /// </summary>
        internal Cogo.CogoAng ToCogoAng() => new Cogo.CogoAng() { Ha = Ha, Va = Va };
    }
}
