/*
 * Checks polar readings against coordinates in both directions, including face-2 readings, an
 * unset station height and unset points, plus fitting y = a·x + b through two plan points in the
 * horizontal, vertical, near-vertical and coincident cases.
 */
using System;
using Melvovex.Calc;
using Melvovex.TotalStation.Calc.Centering;
using Melvovex.TotalStation.Calc.CogoCalc;
using Xunit;

namespace Melvovex.TotalStation.Calc.Tests
{
    public class CogolineTests
    {
        const double Deg = Math.PI / 180;

        internal static void AssertXyz(double x, double y, double z, Xyz actual, int precision = 5)
        {
            Assert.Equal(x, actual.X, precision);
            Assert.Equal(y, actual.Y, precision);
            Assert.Equal(z, actual.Z, precision);
        }

        [Fact]
        public void AngDistToCoord_GivesOffset_OnEitherFace()
        {
            // Horizontal and vertical parts of Sd 100 at 10° above level: about 98.4808 and
            // 17.3648.
            double hd = 100 * Math.Cos(10 * Deg);
            double vd = 100 * Math.Sin(10 * Deg);

            AssertXyz(hd * Math.Cos(30 * Deg), hd * Math.Sin(30 * Deg), vd,
                Cogoline.AngDistToCoord(new CenteringFace(30 * Deg, 10 * Deg, 100)));
            // Face 2, Ha 210° and Va 170°, must give the same offset as face 1.
            AssertXyz(hd * Math.Cos(30 * Deg), hd * Math.Sin(30 * Deg), vd,
                Cogoline.AngDistToCoord(new CenteringFace(210 * Deg, 170 * Deg, 100)));
        }

        [Fact]
        public void AngDistToCoord_FromStation_DropsHeightWhenStationZIsUnset()
        {
            var face = new CenteringFace(90 * Deg, 30 * Deg, 20);

            AssertXyz(100, 210 + 20 * Math.Cos(30 * Deg), 60, Cogoline.AngDistToCoord(new Xyz(100, 210, 50), face));
            // With the station's Z unset, the result's Z is expected to be 0, not the 10 of rise.
            AssertXyz(100, 210 + 20 * Math.Cos(30 * Deg), 0, Cogoline.AngDistToCoord(new Xyz(100, 210, 1e-37), face));
        }

        [Fact]
        public void CoordToAngDist_RoundTripsThroughAngDistToCoord()
        {
            var pt1 = new Xyz(10, 20, 5);
            // From pt1 to pt2, dx is −3, dy −4 and dz −12, so Hd is 5, Sd 13 and Ha = atan2(dy,
            // dx), measured from +X toward +Y.
            var pt2 = new Xyz(7, 16, -7);

            Assert.True(Cogoline.CoordToAngDist(pt1, pt2, out var angDist));
            Assert.Equal(Math.Atan2(-4, -3), angDist.Ha, 6);
            Assert.Equal(Math.Atan2(-12, 5), angDist.Va, 6);
            Assert.Equal(13, angDist.Sd, 9);
            Assert.Equal(5, angDist.Hd, 9);
            Assert.Equal(-12, angDist.Vd, 9);
            AssertXyz(7, 16, -7, Cogoline.AngDistToCoord(pt1, new CenteringFace(angDist.Ha, angDist.Va, angDist.Sd)));

            // An unset X on the first point or an unset Y on the second makes the conversion fail.
            Assert.False(Cogoline.CoordToAngDist(new Xyz(1e-37, 0, 0), pt2, out _));
            Assert.False(Cogoline.CoordToAngDist(pt1, new Xyz(0, 1e-37, 0), out _));
        }

        static bool Slope(double x1, double y1, double x2, double y2, out double a, out double b) =>
            Cogoline.CalcSlope(new VecXyz { Begin = new Xyz(x1, y1, 0), End = new Xyz(x2, y2, 0) }, out a, out b);

        [Fact]
        public void CalcSlope_FitsLineThroughTwoPoints()
        {
            Assert.True(Slope(0, 1, 2, 5, out var a, out var b));
            Assert.Equal(2, a, 9);
            Assert.Equal(1, b, 9);
        }

        [Fact]
        public void CalcSlope_HorizontalVerticalSteepAndCoincident()
        {
            Assert.True(Slope(0, 3, 5, 3, out var a, out var b));
            Assert.Equal((0.0, 3.0), (a, b));
            Assert.True(Slope(2, 0, 2, 5, out a, out b));
            // A vertical line still returns true, with both slope and intercept set to
            // CALC_OVERRANGE.
            Assert.Equal((Cogo.CALC_OVERRANGE, Cogo.CALC_OVERRANGE), (a, b));
            // A run of 1e-9 over a rise of 1 gives a slope of 1e9, reported as CALC_OVERRANGE.
            Assert.True(Slope(0, 0, 1e-9, 1, out a, out _));
            Assert.Equal(Cogo.CALC_OVERRANGE, a);
            // Coincident points define no line, so it returns false.
            Assert.False(Slope(2, 3, 2, 3, out _, out _));
        }
    }
}
