namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>A key and value that cloud watchlists are searched by.</summary>
    public sealed class CIdCloudSearchItem
    {
        public CIdCloudSearchItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
