/*
 * Builds grouping view models for symbols. A category view model is built from a category and its
 * symbol items, and an asset class view model from an asset class, its default-category symbols
 * and its categories.
 */
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols
{
    public interface ISymbolGroupsViewModelsFactory
    {
        ISymbolCategoryViewModel CreateSymbolCategoryViewModel(ISymbolCategory symbolCategory, ICollection<IDisposable> symbolViewModels);

        IAssetClassViewModel CreateAssetClassViewModel(
            IAssetClass assetClass,
            ICollection<IDisposable> defaultCategorySymbols,
            ICollection<IDisposable> symbolCategories);
    }
}
