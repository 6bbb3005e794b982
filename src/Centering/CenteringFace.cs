/*
 * Holds one observation of horizontal angle, vertical angle and slope distance, set only by its
 * constructors and read through IAvd. ToCogoAngDist copies it into the COGO routines' struct form.
 */
using Melvovex.Calc;
using Melvovex.TotalStation.Calc.CogoCalc;

namespace Melvovex.TotalStation.Calc.Centering
{
    public class CenteringFace : IAvd
    {
        public double Ha { get; private set; }
        public double Va { get; private set; }
        public double Sd { get; private set; }

        /// <summary>
        /// Values not passed in are set to 1e-37: all three here, and Sd in the two-argument form.
        /// </summary>
        public CenteringFace() : this(1e-37, 1e-37, 1e-37)
        {
        }
        public CenteringFace(double ha, double va) : this(ha, va, 1e-37)
        {
        }
        public CenteringFace(double ha, double va, double sd)
        {
            Ha = ha;
            Va = va;
            Sd = sd;
        }
        /// <summary>
        /// Only Ha, Va and Sd are copied, so Hd and Vd in the struct stay 0.
        /// </summary>
        internal Cogo.CogoAngDist ToCogoAngDist() => new Cogo.CogoAngDist() { Ha = Ha, Va = Va, Sd = Sd };
    }
}
