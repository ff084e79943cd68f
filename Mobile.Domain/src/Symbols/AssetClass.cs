using System;

namespace Mobile.Domain.Symbols
{
    /// <summary>An asset class of the server; SessionId tells which server session it came from.</summary>
    public class AssetClass : IAssetClass
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int SortingNumber { get; set; }
        public bool TradeInLots { get; set; }
        public long SessionId { get; set; }
    }
}
