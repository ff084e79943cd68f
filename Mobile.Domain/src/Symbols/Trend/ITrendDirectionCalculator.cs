/*
 * Declares deriving a trend direction from two optional quotes.
 */
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Trend
{
    public interface ITrendDirectionCalculator
    {
        TrendDirection CalculateTrendDirection(Quote? previous, Quote? current);
    }
}
