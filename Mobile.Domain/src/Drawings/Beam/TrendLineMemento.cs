namespace Mobile.Domain.Drawings.Beam
{
    /// <summary>
    /// A trend line: a beam between its two points, not extended, with the angle hidden, unless set otherwise.
    /// </summary>
    public class TrendLineMemento : BeamMemento
    {
    }
}
