namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>One symbol of a cloud watchlist with the id of its item.</summary>
    public sealed class CIdCloudWatchlistItem
    {
        public CIdCloudWatchlistItem(long id, string symbolName)
        {
            Id = id;
            SymbolName = symbolName;
        }

        public long Id { get; }

        public string SymbolName { get; }
    }
}
