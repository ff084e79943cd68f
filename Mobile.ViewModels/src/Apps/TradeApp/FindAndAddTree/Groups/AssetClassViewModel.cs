using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// One asset class of the tree: the symbols of its default category and its other categories,
    /// all owned by it.
    /// </summary>
    public sealed class AssetClassViewModel : IAssetClassViewModel
    {
        public AssetClassViewModel(IAssetClass assetClass, ICollection<IDisposable> defaultCategorySymbols, ICollection<IDisposable> symbolCategories)
        {
            AssetClass = assetClass;
            DefaultCategorySymbols = defaultCategorySymbols;
            SymbolCategories = symbolCategories;
        }

        public IAssetClass AssetClass { get; }
        public string Name => AssetClass.Name;
        public ICollection<IDisposable> DefaultCategorySymbols { get; }
        public ICollection<IDisposable> SymbolCategories { get; }

        public void Dispose()
        {
            DefaultCategorySymbols.DisposeAll();
            SymbolCategories.DisposeAll();
        }
    }
}
