/*
 * Converts between observations and local coordinates, with X along horizontal angle 0 and Y along
 * 90°. IAvd observations become offsets or absolute points from a station. CoordToAngDist works
 * the other way, building distances and angles between two points. CalcSlope turns a vector into
 * line coefficients.
 */
using Melvovex.Calc;
using System;

namespace Melvovex.TotalStation.Calc.CogoCalc
{
    /// <summary>
    /// 東南西北 上方想定
    /// </summary>
    internal static class Cogoline
    {
        #region 点計算

        #region 「方向角」から「座標系の位置関係を考慮した方向」を取得
        public static Xyz AngDistToCoord(IAvd angDist)
        {
            // BasicCalc splits the slope distance into horizontal and vertical parts using Va.
            var hd = BasicCalc.HorizontalDistance(angDist.Sd, angDist.Va);
            var vd = BasicCalc.VerticalDistance(angDist.Sd, angDist.Va);
            return AngDistToCoord(angDist.Ha, hd, vd);
        }
        private static Xyz AngDistToCoord(double ha, double hd, double vd)
        {
            double dblDistA = hd < 0 ? -hd : hd;
            // A negative horizontal distance is taken as its magnitude with the direction turned
            // 180°. The angle also passes through RadToDeg16, so it is rounded to a sixteenth of
            // an arc second.
            double dblHaA = Cogo.Deg16ToRad(Cogo.RadToDeg16(ha) + (hd < 0 ? Cogo.ANG_DEG180L : 0));
            double dblX = dblDistA * Math.Cos(dblHaA);
            double dblY = dblDistA * Math.Sin(dblHaA);
            return new Xyz(dblX, dblY, vd);
        }
        #endregion

        #region 「方向」から「座標点」への算出
        /// <summary>
        /// 水平距離(or斜距離), 水平面からの角度(src + ha + sd) => 座標値
        /// </summary>
        public static Xyz AngDistToCoord(Xyz src, IAvd angDist)
        {
            double dblDist;
            double dblHa;
            long lngHa;
            double dblX, dblY, dblZ;

            // Same conversion as the offset overload, with the result added to src.
            lngHa = Cogo.RadToDeg16(angDist.Ha);
            double hd = BasicCalc.HorizontalDistance(angDist.Sd, angDist.Va);
            double vd = BasicCalc.VerticalDistance(angDist.Sd, angDist.Va);

            if (hd < 0)
            {
                dblDist = -hd;
                dblHa = Cogo.Deg16ToRad(lngHa + Cogo.ANG_DEG180L);
            }
            else
            {
                dblDist = hd;
                dblHa = Cogo.Deg16ToRad(lngHa);
            }

            dblX = dblDist * Math.Cos(dblHa);
            dblY = dblDist * Math.Sin(dblHa);
            // Z stays 0 when src has no valid height, so the vertical distance is dropped
            // rather than used alone.
            dblZ = 0.0;

            // X and Y are offset from src in every case; only Z depends on src having a height.
            dblX += src.X;
            dblY += src.Y;

            // 高さが有効の場合
            if (src.IsValid3D())
            {
                dblZ = vd + src.Z;
            }

            return new Xyz(dblX, dblY, dblZ);
        }
        #endregion

        #region 「座標点」を「方向」へ変換
        /// <summary>
        /// 座標値 => 水平距離(or斜距離), 水平面からの角度(src + ha + sd)
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="cogoAngDist"></param>
        /// <returns></returns>
        public static bool CoordToAngDist(Xyz pt1, Xyz pt2, out Cogo.CogoAngDist cogoAngDist)
        {
            cogoAngDist = new Cogo.CogoAngDist();
            if (!pt1.IsValid2D() || !pt2.IsValid2D()) { return false; }

            double dblDiffx = Math.Pow(pt2.X - pt1.X, 2);
            double dblDiffy = Math.Pow(pt2.Y - pt1.Y, 2);
            double dblDiffz = Math.Pow(pt2.Z - pt1.Z, 2);

            cogoAngDist.Hd = Math.Sqrt(dblDiffx + dblDiffy);
            cogoAngDist.Sd = Math.Sqrt(dblDiffx + dblDiffy + dblDiffz);
            cogoAngDist.Vd = pt2.Z - pt1.Z;
            // VerticalAngleCalc gives 90° minus the elevation, which then goes through the same
            // vertical offset that CogoPlan applies to observations.
            cogoAngDist.Va = VerticalAngleCalc(pt1, pt2);
            cogoAngDist.Va = AngUtil.VerticalAngleOffset(cogoAngDist.Va);
            // Ha comes straight from Atan2, so it is not wrapped to [0, 2π). For example, (0,0,0)
            // to (3,4,0) gives Hd 5, Sd 5, Vd 0 and Ha ≈ 0.927.
            cogoAngDist.Ha = HorizontalAngleCalc(pt1, pt2);
            return true;
        }
        /// <summary>
        /// XYから鉛直角を算出
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        static double VerticalAngleCalc(Xyz pt1, Xyz pt2)
        {
            double dblDiffx = pt2.X - pt1.X;
            double dblDiffy = pt2.Y - pt1.Y;
            double dblDiffz = pt2.Z - pt1.Z;
            double dblHd = MathEx.Hypot(dblDiffy, dblDiffx);
            // Identical points return 1e-37 instead of an angle.
            if (dblHd == 0.0 && dblDiffz == 0.0)
            {
                return 1e-37;
            }

            long lngDeg = Cogo.RadToDeg16(Math.Atan2(dblDiffz, dblHd));
            // 25920000 equals ANG_DEG360L + ANG_DEG090L, so this is 90° minus the elevation, kept
            // non-negative. Level gives 90°, 45° up gives 45°, and straight down gives 180°.
            lngDeg = (25920000L - lngDeg) % Cogo.ANG_DEG360L;
            return Cogo.Deg16ToRad(lngDeg);
        }
        /// <summary>
        /// XYから水平角を算出
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        static double HorizontalAngleCalc(Xyz pt1, Xyz pt2)
        {
            double dblDiffx = pt2.X - pt1.X;
            double dblDiffy = pt2.Y - pt1.Y;
            // Atan2 measures from +X towards +Y; identical XY points return 1e-37.
            if (dblDiffx != 0.0 || dblDiffy != 0.0)
            {
                return System.Math.Atan2(dblDiffy, dblDiffx);
            }
            return 1e-37;
        }
#endregion
        #endregion

        #region 線の計算

        #region 傾斜度を算出
        /// <summary>
        /// Gives a and b of the line y = a·x + b through the vector; it fails only when both ends
        /// share XY.
        /// </summary>
        public static bool CalcSlope(VecXyz vec, out double a, out double b)
        {
            a = 0;
            b = 0;

            // A vertical line has no finite slope, so a and b are both set to CALC_OVERRANGE and
            // the call still succeeds.
            if (vec.Begin.X == vec.End.X)
            {
                if (vec.Begin.Y == vec.End.Y) { return false; }
                a = b = Cogo.CALC_OVERRANGE;
                return true;
            }
            if (vec.Begin.Y == vec.End.Y)
            {
                a = 0.0;
                b = vec.Begin.Y;
            }
            else
            {
                a = (vec.End.Y - vec.Begin.Y) / (vec.End.X - vec.Begin.X);
                // b is the y-intercept y1 − a·x1 over a common denominator. For example, (0,1) to
                // (2,5) gives a = 2 and b = 1.
                b = (vec.End.X * vec.Begin.Y - vec.Begin.X * vec.End.Y) / (vec.End.X - vec.Begin.X);
            }

            // Slopes above CALC_OVERRANGE are capped at it.
            if (a > Cogo.CALC_OVERRANGE)
            {
                a = Cogo.CALC_OVERRANGE;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
