/*
 * Maps each total-margin calculation type to a strategy that combines a symbol's buy-side and
 * sell-side margins. Every strategy is the same private class wrapping a different lambda, and
 * each call returns a new instance.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// Max takes the bigger side, Sum both sides, Net the difference of the sides (opposite positions offset).
    /// </summary>
    public class MarginPerSymbolCalculationStrategyFactory : IMarginPerSymbolCalculationStrategyFactory
    {
        public IMarginCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType)
        {
            switch (totalMarginCalculationType)
            {
                case TotalMarginCalculationType.Max:
                    // With buy 300 and sell 200 this gives 300, Sum gives 500 and Net gives 100.
                    return new MarginCalculationStrategy((buy, sell) => Math.Max(buy, sell));
                case TotalMarginCalculationType.Sum:
                    return new MarginCalculationStrategy((buy, sell) => buy + sell);
                case TotalMarginCalculationType.Net:
                    // Abs keeps Net non-negative whichever side is larger: buy 200 and sell 300
                    // gives 100.
                    return new MarginCalculationStrategy((buy, sell) => Math.Abs(buy - sell));
                default:
                    // Any value outside the three handled cases, such as an undefined number cast
                    // to the enum, throws.
                    throw new ArgumentOutOfRangeException(nameof(totalMarginCalculationType), totalMarginCalculationType, null);
            }
        }

        private sealed class MarginCalculationStrategy : IMarginCalculationStrategy
        {
            private readonly Func<decimal, decimal, decimal> _calculate;

            public MarginCalculationStrategy(Func<decimal, decimal, decimal> calculate)
            {
                _calculate = calculate;
            }

            public decimal Calculate(decimal buyMargin, decimal sellMargin) => _calculate(buyMargin, sellMargin);
        }
    }
}
