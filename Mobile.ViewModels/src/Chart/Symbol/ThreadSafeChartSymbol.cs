/*
 * Mutable holder for a symbol's digits info and its nullable ask and bid quotes. It is built from
 * values copied on the main thread and then updated in place by UI-thread quote callbacks.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Chart.Symbol
{
    public class ThreadSafeChartSymbol : IThreadSafeChartSymbol
    {
        private Quote? _ask;
        private Quote? _bid;
        private DigitsInfo _digitsInfo;

        public ThreadSafeChartSymbol(DigitsInfo digitsInfo, Quote? ask, Quote? bid)
        {
            _digitsInfo = digitsInfo;
            _ask = ask;
            _bid = bid;
        }

        public DigitsInfo DigitsInfo
        {
            get { return _digitsInfo; }
            set { _digitsInfo = value; }
        }

        public Quote? Bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        public Quote? Ask
        {
            get { return _ask; }
            set { _ask = value; }
        }
    }
}
