/*
 * A root memento for a market range: an on/off flag and a slippage in pips kept as decimal.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class MarketRangeViewModelMemento : IRootMemento, IStorableMemento
    {
        public bool IsEnabled { get; set; }

        public decimal SlippageInPipsDecimal { get; set; }
    }
}
