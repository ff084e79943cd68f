/*
 * Repository items filter over IAssetClass that adds a per-item match test and a parameterless
 * Changed event.
 */
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using System;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetClassForSettingsTabFilter : IRepositoryItemsFilter<IAssetClass>
    {
        bool MatchesTheFilter(IAssetClass item);
        event Action Changed;
    }
}
