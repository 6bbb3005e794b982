/*
 * Enumerates a line direction with one member, None, which the example and tests pass.
 */
namespace Melvovex.TotalStation.Calc.Centering
{
    public enum CenteringLineDirection
    {
        None,
    }
}
