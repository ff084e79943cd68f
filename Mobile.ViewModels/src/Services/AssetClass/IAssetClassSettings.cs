/*
 * Trading mode settings for one asset class, with a change event and a factory for per-dependency
 * mode value sources.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Services.AssetClass
{
    public interface IAssetClassSettings
    {
        AssetClassTradingMode TradingMode { get; }

        /// <summary>
        /// The only settable member; TradingMode itself is read-only here.
        /// </summary>
        AssetClassTradingMode TradingModeWithoutFakeSpreadBetting { get; set; }

        Event<ITradingModeChangedListener> TradingModeChangedEvent { get; }

        IValueSourcePerDependency<AssetClassTradingMode> CreateValueSource();
    }
}
