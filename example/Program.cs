/*
 * Runs sample calculations and prints them: a polar reading turned into an offset and a point,
 * that point measured back from the station, a line's slope and intercept, and sights on either
 * face intersected with a plane through two points.
 */
using System;
using Melvovex.Calc;
using Melvovex.TotalStation.Calc.Centering;
using Melvovex.TotalStation.Calc.CogoCalc;

namespace Melvovex.TotalStation.Calc.Example
{
    static class Program
    {
        /// <summary>
        /// Converts degrees to radians; each printed angle is divided by it to go back to degrees.
        /// </summary>
        const double Deg = Math.PI / 180;

        static string Show(Xyz pt) => pt == null ? "none" : $"X {pt.X:F4}  Y {pt.Y:F4}  Z {pt.Z:F4}";

        static void Main()
        {
            var station = new Xyz(100, 200, 50);
            var face = new CenteringFace(30 * Deg, 10 * Deg, 100);
            // The point is the station plus the offset: the offset is about (85.2869, 49.2404,
            // 17.3648), so the point is about (185.2869, 249.2404, 67.3648).
            var point = Cogoline.AngDistToCoord(station, face);
            Console.WriteLine($"Reading Ha 30°, Va 10°, Sd 100 from station {Show(station)}");
            Console.WriteLine($"  offset: {Show(Cogoline.AngDistToCoord(face))}");
            Console.WriteLine($"  point:  {Show(point)}");

            Cogoline.CoordToAngDist(station, point, out var angDist);
            Console.WriteLine($"Station to point: Ha {angDist.Ha / Deg:F6}°  Va {angDist.Va / Deg:F6}°  " +
                $"Sd {angDist.Sd:F4}  Hd {angDist.Hd:F4}  Vd {angDist.Vd:F4}");

            Cogoline.CalcSlope(new VecXyz { Begin = new Xyz(0, 1, 0), End = new Xyz(2, 5, 0) }, out var a, out var b);
            Console.WriteLine($"Line (0, 1) to (2, 5): slope {a}, intercept {b}");

            // Both points lie on X = 10, so a sight from the origin toward (10, 5) at 15° is
            // expected to hit near (10, 5, 2.9957) on either face.
            CogoPlan.Set2ptBasePlane(new Xyz(10, -10, 0), new Xyz(10, 10, 0), out var basePlane);
            var measurement = new CenteringMeasurement(26.565051 * Deg, 15 * Deg);
            var line = new CenteringLine(206.565051 * Deg, 165 * Deg, CenteringLineDirection.None);
            Console.WriteLine("Plane through (10, -10) and (10, 10), sights from the origin:");
            Console.WriteLine($"  measurement Ha 26.565051°, Va 15°:  {Show(CogoPlan.Calc2PtPlane(measurement.ToCogoAng(), basePlane))}");
            Console.WriteLine($"  line Ha 206.565051°, Va 165° (face 2): {Show(CogoPlan.Calc2PtPlane(line.ToCogoAng(), basePlane))}");
        }
    }
}
