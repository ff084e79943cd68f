using System;

namespace Mobile.Domain.Symbols.Quotes
{
    /// <summary>
    /// One spot event of a symbol. A price the event did not carry is null; Timestamp is in Unix milliseconds.
    /// </summary>
    public interface ISpotQuote
    {
        long SymbolId { get; }
        decimal? Ask { get; }
        decimal? Bid { get; }
        decimal? SessionClose { get; }
        decimal? High { get; }
        decimal? Low { get; }
        long? Timestamp { get; }
    }
}
