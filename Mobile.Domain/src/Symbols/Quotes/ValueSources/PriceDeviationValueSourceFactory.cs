using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.ValueSources
{
    /// <summary>
    /// The daily change of a symbol: how far the bid moved from the session's open, in pips and in percent of
    /// the open; null while the bid or the open is not known.
    /// </summary>
    public class PriceDeviationValueSourceFactory : IPriceDeviationValueSourceFactory
    {
        public IValueSourcePerDependency<PriceDeviation?> CreateDailyChange(ISymbol symbol)
        {
            return new DailyChangeValueSource(symbol);
        }

        private sealed class DailyChangeValueSource : ValueSourcePerDependency<PriceDeviation?>
        {
            private readonly ISymbol _symbol;

            public DailyChangeValueSource(ISymbol symbol)
            {
                _symbol = symbol;
                _symbol.QuotesChanged += OnQuotesChanged;
                _symbol.Updated += Invalidate;
            }

            protected override PriceDeviation? CalculateValue()
            {
                var bid = _symbol.Bid;
                var open = _symbol.Open;
                var pipSize = _symbol.DigitsInfo?.PipSize ?? 0m;
                if (bid == null || open == null || open.Value == 0m || pipSize == 0m)
                    return null;

                var change = bid.Value.Value - open.Value;
                return new PriceDeviation(change / pipSize, change / open.Value * 100m);
            }

            private void OnQuotesChanged(QuoteType quoteType) => Invalidate();

            public override void Dispose()
            {
                _symbol.QuotesChanged -= OnQuotesChanged;
                _symbol.Updated -= Invalidate;
            }
        }
    }
}
