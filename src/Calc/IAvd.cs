namespace Melvovex.Calc
{
    /// <summary>
    /// A polar reading: horizontal angle, vertical angle from the horizontal plane, slope distance.
    /// </summary>
    public interface IAvd
    {
        double Ha { get; }
        double Va { get; }
        double Sd { get; }
    }
}
