/*
 * A category of symbols tied to an asset class. Apart from Id and AssetClass, every property has a
 * setter, so color, expansion, default flag, name and order can be edited.
 */
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Instrumentation;
using System;
using System.ComponentModel;

namespace Mobile.Domain.Symbols
{
    public interface ISymbolCategory
    {
        long Id { get; }
        IAssetClass AssetClass { get; }
        Argb Argb { get; set; }
        bool Expanded { get; set; }
        bool IsDefault { get; set; }
        string Name { get; set; }
        int SortingNumber { get; set; }
    }
}
