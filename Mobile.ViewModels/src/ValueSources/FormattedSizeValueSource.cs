/*
 * Produces display text for a size on a symbol, using ISizeFormatter. It recalculates in three
 * cases: the culture changes, the trading account info reports an update, or the trading mode
 * changes for this symbol's own asset class. The asset-class settings are looked up once in the
 * constructor and kept, so Dispose detaches from the same settings object it joined. The size and
 * symbol are fixed; each event only marks the text stale so it is formatted again from the current
 * state. The base is given ThreadKind.MainThread.
 */
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Listeners;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.ValueSources
{
    public class FormattedSizeValueSource : ValueSourcePerDependency<string>, ITradingModeChangedListener, IUpdatedEventListener, ICurrentCultureChangedListener
    {
        private readonly IAssetClassSettings _assetClassSettings;

        private readonly ICurrentCultureService _currentCultureService;

        private readonly Size _size;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public FormattedSizeValueSource(ISymbol symbol, Size size, IAssetClassSettingsService assetClassSettingsService,
            ITradingAccountInfoRepository tradingAccountInfoRepository, ISizeFormatter sizeFormatter,
            ICurrentCultureService currentCultureService)
            : base(ThreadKind.MainThread)
        {
            _symbol = symbol;
            _size = size;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _sizeFormatter = sizeFormatter;
            _currentCultureService = currentCultureService;

            // The settings are fetched for this symbol's asset class only, so trading-mode events
            // from other classes come through this object alone.
            _assetClassSettings = assetClassSettingsService.GetSettings(_symbol.AssetClass);

            _assetClassSettings.TradingModeChangedEvent.AddListener(this, true);
            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.AddListener(this, true);
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public void OnCurrentCultureChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// IAssetClass is an interface, so == compares references. Only the exact asset-class
        /// instance held by the symbol triggers a recalculation.
        /// </summary>
        public void OnTradingModeChanged(IAssetClass assetClass)
        {
            if (assetClass == _symbol.AssetClass)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Any account info update invalidates the text, whatever changed, because formatting can
        /// depend on account state.
        /// </summary>
        public void OnUpdated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            return _sizeFormatter.Format(_size, _symbol);
        }

        /// <summary>
        /// Unsubscribes from all three events that the constructor joined, then disposes the base.
        /// </summary>
        public override void Dispose()
        {
            _assetClassSettings.TradingModeChangedEvent.RemoveListener(this);
            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
