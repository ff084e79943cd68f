/*
 * Disposable quote view model with a nullable ask, bid, spread, high and low, a HasQuotes flag and
 * a QuotesChanged event.
 */
using Mobile.Domain.Symbols.Quotes;
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface IMobileSymbolQuotesViewModel : IDisposable
    {
        event Action QuotesChanged;
        Quote? Ask { get; }
        Quote? Bid { get; }
        decimal? Spread { get; }
        Quote? High { get; }
        Quote? Low { get; }
        bool HasQuotes { get; }
    }
}
