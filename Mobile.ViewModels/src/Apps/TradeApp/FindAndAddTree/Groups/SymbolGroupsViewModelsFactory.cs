/*
 * Builds the two levels of the grouped symbol tree: a category holding its rows, and an asset
 * class holding both the rows of its default category and its category entries. Every item
 * collection is typed as ICollection<IDisposable>, and the factory only forwards it unchanged to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    public class SymbolGroupsViewModelsFactory : ISymbolGroupsViewModelsFactory
    {
        public ISymbolCategoryViewModel CreateSymbolCategoryViewModel(ISymbolCategory symbolCategory, ICollection<IDisposable> symbolViewModels)
        {
            return new SymbolCategoryViewModel(symbolCategory, symbolViewModels);
        }

        public IAssetClassViewModel CreateAssetClassViewModel(IAssetClass assetClass, ICollection<IDisposable> defaultCategorySymbols,
            ICollection<IDisposable> symbolCategories)
        {
            return new AssetClassViewModel(assetClass, defaultCategorySymbols, symbolCategories);
        }
    }
}
