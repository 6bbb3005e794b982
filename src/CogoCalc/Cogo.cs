/*
 * Shared angle units for the COGO code. Angles move between radians and integer sixteenths of an
 * arc second, and two plain structs carry observations between callers.
 */
using System;
#pragma warning disable CA1707 // Identifiers should not contain underscores
#pragma warning disable CA1805 // Do not initialize unnecessarily
namespace Melvovex.TotalStation.Calc.CogoCalc
{
    /// <summary>
    /// COGO(COordinate and Geometric Operation) Calc
    /// </summary>
    static class Cogo
    {
        #region 定数
        public const long ANG_SEC090L = 324000;
        public const long ANG_SEC180L = 648000;
        public const long ANG_SEC360L = 1296000;
        /// <summary>
        /// The DEG constants count sixteenths of an arc second, so a full turn is 1296000 * 16 =
        /// 20736000 units.
        /// </summary>
        public const long ANG_DEG090L = ANG_SEC090L * 16;
        public const long ANG_DEG180L = ANG_SEC180L * 16;
        public const long ANG_DEG360L = ANG_SEC360L * 16;

        /// <summary>
        /// 延長,トラバース計算で使用する範囲外判定用定義
        /// </summary>
        public const double CALC_OVERRANGE = 1.34217728e+8;
        #endregion

        #region 計算ロジック
        public static double Deg16ToRad(long lngDeg)
        {
            // Adding one turn before the modulo maps inputs from minus one turn upward into [0,
            // one turn), so the result lies in [0, 2π).
            lngDeg = (lngDeg + ANG_DEG360L) % ANG_DEG360L;
            return lngDeg * Math.PI / ANG_DEG180L;
        }

        public static long RadToDeg16(double dblRad)
        {
            // This gives twice the unit count. Adding ±1 and halving rounds half away from zero.
            // For example, π/2 gives 10368000, then 10368001, then 5184000, which is ANG_DEG090L.
            long lngD = (long)(dblRad * ANG_DEG360L / Math.PI);

            lngD = lngD + (lngD < 0 ? -1 : 1);
            return (lngD / 2 + ANG_DEG360L) % ANG_DEG360L;
        }
        #endregion

        public struct CogoAng
        {
            public double Ha;
            public double Va;
        }

        public struct CogoAngDist
        {
            public double Ha;
            public double Va;
            public double Sd;
            public double Hd;
            public double Vd;
        }
    }
}
