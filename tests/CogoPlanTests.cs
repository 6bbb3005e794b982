/*
 * Checks that a sight from the origin meets a plane set by two points, giving the same point on
 * either face, and that no point comes back without a single crossing or with unusable plane
 * points.
 */
using System;
using Melvovex.Calc;
using Melvovex.TotalStation.Calc.Centering;
using Melvovex.TotalStation.Calc.CogoCalc;
using Xunit;

namespace Melvovex.TotalStation.Calc.Tests
{
    public class CogoPlanTests
    {
        /// <summary>
        /// Aims from the origin at (10, 5); the elevation reaches Z 3 over the horizontal distance
        /// sqrt(125) ≈ 11.18 to that point.
        /// </summary>
        static readonly double Ha = Math.Atan2(5, 10);
        static readonly double Va = Math.Atan2(3, Math.Sqrt(125));

        static CogoPlan.BasePlane Plane(double x1, double y1, double x2, double y2)
        {
            // The points get heights 2 and 4, yet the expected Z values below follow the sight
            // alone.
            Assert.True(CogoPlan.Set2ptBasePlane(new Xyz(x1, y1, 2), new Xyz(x2, y2, 4), out var basePlane));
            return basePlane;
        }

        [Fact]
        public void Calc2PtPlane_HitsThePoint_OnEitherFaceAndLevel()
        {
            var basePlane = Plane(10, -10, 10, 10);

            CogolineTests.AssertXyz(10, 5, 3, CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, Va).ToCogoAng(), basePlane), 3);
            // Face 2 reads Ha + 180° and 180° − Va, yet must give the same point.
            CogolineTests.AssertXyz(10, 5, 3, CogoPlan.Calc2PtPlane(
                new CenteringLine(Ha + Math.PI, Math.PI - Va, CenteringLineDirection.None).ToCogoAng(), basePlane), 3);
            // A level sight gives Z 0 at the same plan point.
            CogolineTests.AssertXyz(10, 5, 0, CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, 0).ToCogoAng(), basePlane), 3);
        }

        [Fact]
        public void Calc2PtPlane_NullWithoutSingleIntersection()
        {
            var basePlane = Plane(10, -10, 10, 10);

            Assert.Null(CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, Va).ToCogoAng(), new CogoPlan.BasePlane()));
            // That plane runs along Y = 0 through the origin itself.
            Assert.Null(CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, Va).ToCogoAng(), Plane(-5, 0, 5, 0)));
            // Straight up or down has no horizontal component; Ha 90° runs along +Y, parallel to
            // the plane at X = 10.
            Assert.Null(CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, Math.PI / 2).ToCogoAng(), basePlane));
            Assert.Null(CogoPlan.Calc2PtPlane(new CenteringMeasurement(Ha, -Math.PI / 2).ToCogoAng(), basePlane));
            Assert.Null(CogoPlan.Calc2PtPlane(new CenteringMeasurement(Math.PI / 2, Va).ToCogoAng(), basePlane));
        }

        [Fact]
        public void Set2ptBasePlane_RefusesUnsetOrCoincidentPoints()
        {
            Assert.False(CogoPlan.Set2ptBasePlane(new Xyz(1e-37, 0, 0), new Xyz(1, 1, 0), out _));
            Assert.False(CogoPlan.Set2ptBasePlane(new Xyz(1, 1, 0), new Xyz(1, 1, 5), out var basePlane));
            Assert.False(basePlane.Ready);
        }
    }
}
