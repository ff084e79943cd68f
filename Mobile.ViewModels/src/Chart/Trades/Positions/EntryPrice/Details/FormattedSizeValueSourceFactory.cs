/*
 * Process-wide factory that builds a FormattedSizeValueSource for a symbol and size. It receives
 * the asset-class settings, trading account info repository, size formatter and current culture
 * service once, in its constructor. Every source it creates shares those same four instances, and
 * only the symbol and size differ from one call to the next.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof (IFormattedSizeValueSourceFactory))]
    public class FormattedSizeValueSourceFactory : IFormattedSizeValueSourceFactory
    {
        public FormattedSizeValueSourceFactory(IAssetClassSettingsService assetClassSettingsService,
            ITradingAccountInfoRepository tradingAccountInfoRepository, ISizeFormatter sizeFormatter,
            ICurrentCultureService currentCultureService)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _sizeFormatter = sizeFormatter;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Each call returns a new source. FormattedPositionSizeValueSource disposes the old one
        /// and calls again whenever the position's symbol or size changes.
        /// </summary>
        public IValueSourcePerDependency<string> Create(ISymbol symbol, Size size)
        {
            return new FormattedSizeValueSource(symbol, size, _assetClassSettingsService, _tradingAccountInfoRepository,
                _sizeFormatter, _currentCultureService);
        }

        private readonly IAssetClassSettingsService _assetClassSettingsService;

        private readonly ICurrentCultureService _currentCultureService;

        private readonly ISizeFormatter _sizeFormatter;

        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
    }
}
