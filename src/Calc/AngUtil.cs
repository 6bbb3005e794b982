using System;

namespace Melvovex.Calc
{
    public static class AngUtil
    {
        /// <summary>
        /// Radians to whole arcseconds, rounded to the nearest.
        /// </summary>
        public static long RadToSec(double rad) => (long)Math.Round(rad * 648000 / Math.PI, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Turns an angle from the horizontal plane into a zenith angle, and a zenith angle back.
        /// </summary>
        public static double VerticalAngleOffset(double va) => Math.PI / 2 - va;
    }
}
