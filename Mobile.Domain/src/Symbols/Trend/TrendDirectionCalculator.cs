using Core.Container.Attributes;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Trend
{
    /// <summary>
    /// Up or Down when the price moved, Same when it did not, Invariable when either price is unknown.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITrendDirectionCalculator))]
    public class TrendDirectionCalculator : ITrendDirectionCalculator
    {
        public TrendDirection CalculateTrendDirection(Quote? previous, Quote? current)
        {
            if (!previous.HasValue || !current.HasValue)
                return TrendDirection.Invariable;

            if (current.Value.Value > previous.Value.Value)
                return TrendDirection.Up;

            return current.Value.Value < previous.Value.Value ? TrendDirection.Down : TrendDirection.Same;
        }
    }
}
