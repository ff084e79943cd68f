/*
 * Singleton factory that builds market depth part view models, handing each one the size formatter
 * and asset class settings service it holds.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// As a singleton, this one instance and its two services are shared by every part it creates.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMarketDepthItemPartViewModelFactory))]
    public sealed class MarketDepthItemPartViewModelFactory :
        IMarketDepthItemPartViewModelFactory
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ISizeFormatter _sizeFormatter;

        public MarketDepthItemPartViewModelFactory(IAssetClassSettingsService assetClassSettingsService, ISizeFormatter sizeFormatter)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _sizeFormatter = sizeFormatter;
        }

        public IMarketDepthItemPartViewModel Create(ISymbol symbol, MarketDepthQuoteType quoteType)
        {
            return new MarketDepthItemPartViewModel(symbol, _sizeFormatter, _assetClassSettingsService);
        }
    }
}
