/*
 * Finds where a sight ray from the instrument at the origin meets the vertical plane through two
 * reference points. Set2ptBasePlane must run first: it stores copies of the points, the line's
 * horizontal extent and unit direction, and sets Ready. Calc2PtPlane checks Ready, converts the
 * angles to sixteenth-second units and intersects.
 */
using Melvovex.Calc;
using System;

namespace Melvovex.TotalStation.Calc.CogoCalc
{
    static class CogoPlan
    {
        #region 2pt

        public struct Vector
        {
            public double A;
            public double B;
            public double C;
        }
        public struct BasePlane
        {
            public bool Ready;
            public Xyz Pt1;
            public Xyz Pt2;
            public double LineX;
            public double LineY;
            public double LineL;
            public Vector Vec;
        }

        /// <summary>
        /// Fails on an invalid 2D point, or on two points with the same XY, which would make LineL
        /// zero.
        /// </summary>
        public static bool Set2ptBasePlane(Xyz pt1, Xyz pt2, out BasePlane basePlane)
        {
            basePlane = new BasePlane();
            if (!pt1.IsValid2D() || !pt2.IsValid2D() || pt1.Equals2D(pt2)) { return false; }
            basePlane.Pt1 = new Xyz(pt1.X, pt1.Y, pt1.Z);
            basePlane.Pt2 = new Xyz(pt2.X, pt2.Y, pt2.Z);

            basePlane.LineX = pt2.X - pt1.X;
            basePlane.LineY = pt2.Y - pt1.Y;
            basePlane.LineL = MathEx.Hypot(basePlane.LineX, basePlane.LineY);

            basePlane.Vec.A = basePlane.LineX / basePlane.LineL;
            basePlane.Vec.B = basePlane.LineY / basePlane.LineL;
            basePlane.Vec.C = 0.0;

            basePlane.Ready = true;

            return true;
        }

        public static Xyz Calc2PtPlane(Cogo.CogoAng cogoAng, BasePlane basePlane)
        {
            if (!basePlane.Ready) { return null; }

            // 鉛直角のオフセット
            cogoAng.Va = AngUtil.VerticalAngleOffset(cogoAng.Va);

            // 角度から秒に変換
            long lngHa = AngUtil.RadToSec(cogoAng.Ha) * 16;
            long lngVa = AngUtil.RadToSec(cogoAng.Va) * 16;

            double dblOriginX, dblOriginY, dblCosHa, dblCross, dblAlong, dblZ;
            double dblHa, dblVa, dblSinHa, dblTanVa;

            dblOriginX = -basePlane.Pt1.X;
            dblOriginY = -basePlane.Pt1.Y;
            // This is the cross product of the Pt1-to-origin vector with the line. Near zero means
            // the instrument stands on the plane, so there is no single intersection.
            if (System.Math.Abs(dblOriginX * basePlane.LineY - dblOriginY * basePlane.LineX) < 0.5e-6)
            {
                return null;
            }

            lngVa = (lngVa + Cogo.ANG_DEG360L) % Cogo.ANG_DEG360L;
            // A vertical angle of 0 or 180° has a zero tangent and no horizontal component, so no
            // point is returned.
            if (lngVa == 0 || lngVa == Cogo.ANG_DEG180L)
            {
                return null;
            }

            // Angles past 180° are the other face: Ha turns by 180° and Va becomes 360° − Va, so
            // 270° becomes 90°.
            if (lngVa >= Cogo.ANG_DEG180L)
            {
                lngHa = (lngHa + Cogo.ANG_DEG180L) % Cogo.ANG_DEG360L;
                lngVa = Cogo.ANG_DEG360L - lngVa;
            }

            dblHa = Cogo.Deg16ToRad(lngHa);
            dblVa = Cogo.Deg16ToRad(lngVa);

            dblSinHa = System.Math.Sin(dblHa);
            dblCosHa = System.Math.Cos(dblHa);

            dblTanVa = 0.0;
            if (lngVa != Cogo.ANG_DEG090L)
            {
                dblTanVa = System.Math.Tan(dblVa);
            }

            // Cross product of the plane direction with the horizontal sight direction; near zero
            // means the ray runs parallel to the plane.
            dblCross = basePlane.Vec.A * dblSinHa - basePlane.Vec.B * dblCosHa;
            if (System.Math.Abs(dblCross) < 0.5e-6)
            {
                return null;
            }

            // Signed distance from Pt1 along the unit direction to the hit point, from solving
            // (Pt1 + t·Vec) × sight = 0.
            dblAlong = (dblOriginX * dblSinHa - dblOriginY * dblCosHa) / dblCross;
            dblZ = -basePlane.Pt1.Z;
            if (lngVa != Cogo.ANG_DEG090L)
            {
                // Adds the horizontal distance from the origin to the hit point divided by tan Va.
                // The Pt1.Z terms cancel in the result, so the returned Z is just that quotient,
                // or 0 at 90°.
                dblZ += (dblOriginX * basePlane.Vec.B - dblOriginY * basePlane.Vec.A) / (dblCross * dblTanVa);
            }

            return new Xyz(basePlane.Pt1.X + dblAlong / basePlane.LineL * basePlane.LineX,
                basePlane.Pt1.Y + dblAlong / basePlane.LineL * basePlane.LineY,
                basePlane.Pt1.Z + dblZ);
        }
        #endregion
    }
}
