/*
 * One watchlist row: nullable bid, ask, high and low quotes, a daily change source, symbol state,
 * a trend direction per side, digits and a settable sort order. Events report state, quote and
 * direction changes, and the symbol model is fetched through a try-style call.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using System;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolItem : IDisposable
    {
        /// <summary>
        /// All four quotes are nullable, so a row can exist without prices.
        /// </summary>
        Quote? Bid { get; }
        Quote? Ask { get; }
        Quote? High { get; }
        Quote? Low { get; }
        IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
        SymbolState SymbolState { get; }
        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
        DigitsInfo DigitsInfo { get; }
        int SortOrder { get; set; }
        string Name { get; }

        ISymbol TryGetSymbolModel();

        event Action SymbolStateChanged;

        event Action<IQuoteChangedFlags> QuotesChanged;

        event Action AskDirectionChanged;

        event Action BidDirectionChanged;
    }
}
