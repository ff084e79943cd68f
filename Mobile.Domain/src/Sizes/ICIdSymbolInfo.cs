using System;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Sizes
{
    /// <summary>
    /// What a copy deal knows about its symbol.
    /// </summary>
    public interface ICIdSymbolInfo
    {
        string Name { get; }
        string Description { get; }
        DigitsInfo DigitsInfo { get; }
        string BaseAssetName { get; }
        AssetType BaseAssetType { get; }
        bool TradeInLots { get; }
    }
}
