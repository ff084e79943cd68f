/*
 * Immutable holder of a symbol's name, description, digit settings, base asset name and type, and
 * lot flag; each value is set once in the constructor and only read afterwards.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Copy
{
    /// <summary>The symbol details a copy-trading deal carries with it.</summary>
    public class CIdSymbolInfo : ICIdSymbolInfo
    {
        /// <summary>
        /// No argument is checked, so null strings or a null DigitsInfo are stored as given.
        /// </summary>
        public CIdSymbolInfo(string name, string description, DigitsInfo digitsInfo, string baseAssetName,
            AssetType baseAssetType, bool tradeInLots)
        {
            Name = name;
            Description = description;
            DigitsInfo = digitsInfo;
            BaseAssetName = baseAssetName;
            BaseAssetType = baseAssetType;
            TradeInLots = tradeInLots;
        }

        public string Name { get; }
        public string Description { get; }
        public DigitsInfo DigitsInfo { get; }
        public string BaseAssetName { get; }
        public AssetType BaseAssetType { get; }
        public bool TradeInLots { get; }
    }
}
