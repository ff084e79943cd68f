using Mobile.Domain.Symbols;
using System;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetClassForSettingsTabFilter
    {
        bool MatchesTheFilter(IAssetClass item);
        event Action Changed;
    }
}
