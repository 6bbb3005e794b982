using System;

namespace Melvovex.Calc
{
    /// <summary>
    /// Distances from a slope distance and a vertical angle from the horizontal plane.
    /// </summary>
    public static class BasicCalc
    {
        public static double HorizontalDistance(double sd, double va) => sd * Math.Cos(va);
        public static double VerticalDistance(double sd, double va) => sd * Math.Sin(va);
    }
}
