namespace Mobile.Domain.Symbols.Quotes
{
    /// <summary>The last quotes known for a symbol.</summary>
    public interface ISymbolQuotes
    {
        Quote? Bid { get; }
    }
}
