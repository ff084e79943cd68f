using System;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// Unless the build is for the Elronex broker, shows all available instances of <see cref="IAssetClass"/>,
    /// else keeps only the forex asset classes
    /// </summary>
    public sealed class AssetClassForSettingsTabFilter : IAssetClassForSettingsTabFilter
    {
        const string Forex = "Forex";

        private readonly IBuildConfiguration _buildConfiguration;

        public AssetClassForSettingsTabFilter(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public bool MatchesTheFilter(IAssetClass item)
        {
            // When the broker flag is off, every class passes. Otherwise the match is a
            // case-sensitive ordinal substring test, so "Forex CFDs" passes and "forex" does not.
            return !_buildConfiguration.IsElronexBroker || item.Name.Contains(Forex);
        }

        public event Action Changed;
    }
}
