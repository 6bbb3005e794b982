/*
 * Stores a point's three coordinates, fixed at construction, and tests them against the unset
 * marker.
 */
namespace Melvovex.Calc
{
    /// <summary>
    /// A point; a coordinate holding 1e-37 is unset.
    /// </summary>
    public class Xyz
    {
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public Xyz(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        /// <summary>
        /// Comparison is exact, so only exactly 1e-37 marks a coordinate unset and nearby values
        /// count as set.
        /// </summary>
        public bool IsValid2D() => X != 1e-37 && Y != 1e-37;
        public bool IsValid3D() => IsValid2D() && Z != 1e-37;
        public bool Equals2D(Xyz other) => X == other.X && Y == other.Y;
    }
}
