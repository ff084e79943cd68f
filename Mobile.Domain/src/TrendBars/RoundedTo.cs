/*
 * Rounding modes for lookups; NearestBar and SeriesOrUp are aliases of Closest and Right.
 */
namespace Mobile.Domain.TrendBars
{
    public enum RoundedTo
    {
        Closest = 0,
        Left = 1,
        Right = 2,
        NearestBar = Closest,
        SeriesOrUp = Right
    }
}
