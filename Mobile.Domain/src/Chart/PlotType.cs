/*
 * Plot styles: line, histogram, points and a discontinuous line.
 */
namespace Mobile.Domain.Chart
{
    public enum PlotType
    {
        Line,
        Histogram,
        Points,
        DiscontinuousLine,
    }
}
