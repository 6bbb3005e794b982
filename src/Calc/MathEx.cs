/*
 * Gives the length of vector (x, y) as sqrt(x² + y²); (3, 4) gives 5.
 */
using System;

namespace Melvovex.Calc
{
    public static class MathEx
    {
        public static double Hypot(double x, double y) => Math.Sqrt(x * x + y * y);
    }
}
