/*
 * Read-only view of a symbol's bid and ask quotes, the spread and the trend direction of each
 * side. It is disposable.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using System;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public interface ISymbolTradeQuotesViewModel : IDisposable
    {
        Quote? Bid { get; }
        Quote? Ask { get; }
        decimal? Spread { get; }
        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
    }
}
