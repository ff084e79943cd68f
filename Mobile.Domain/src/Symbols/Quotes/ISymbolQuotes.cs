namespace Mobile.Domain.Symbols.Quotes
{
    /// <summary>The last quotes known for a symbol.</summary>
    public interface ISymbolQuotes
    {
        Quote? Bid { get; }

        Quote? Ask { get; }

        /// <summary>The day's high.</summary>
        Quote? High { get; }

        /// <summary>The day's low.</summary>
        Quote? Low { get; }
    }
}
