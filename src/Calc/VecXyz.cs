/*
 * Holds a directed segment as a begin point and an end point.
 */
namespace Melvovex.Calc
{
    public class VecXyz
    {
        public Xyz Begin { get; set; }
        public Xyz End { get; set; }
    }
}
