/*
 * Holds one side of a market depth row for display: a quote, its volume as formatted text, and
 * that volume's ratio to a maximum. Each value lives in a thread-safe field created with this view
 * model as owner, and the properties read and write through those fields, so the values change
 * only through Update or Hide. The trading mode is read once from the symbol's asset class
 * settings in the constructor and decides how volumes are formatted. Dispose releases the three
 * fields.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public class MarketDepthItemPartViewModel :
        ViewModel, IMarketDepthItemPartViewModel
    {
        private readonly AssetClassTradingMode _assetClassTradingMode;
        private readonly IMobileThreadSafeField<Quote?> _price;
        private readonly IMobileThreadSafeField<decimal?> _ratioBetweenVolumeAndMaxVolume;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;
        private readonly IMobileThreadSafeField<string> _volume;

        public MarketDepthItemPartViewModel(ISymbol symbol,
            ISizeFormatter sizeFormatter,
            IAssetClassSettingsService assetClassSettingsService)
        {
            _symbol = symbol;
            _sizeFormatter = sizeFormatter;
            // Only the trading mode is kept, so a later change to the asset class settings does
            // not reach an instance that already exists.
            _assetClassTradingMode = assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode;

            _price = MobileThreadSafeFields.CreateMutable<Quote?>(this);
            _volume = MobileThreadSafeFields.CreateMutable<string>(this);
            _ratioBetweenVolumeAndMaxVolume = MobileThreadSafeFields.CreateMutable<decimal?>(this);
        }

        public Quote? Price
        {
            get => _price.Get();
            private set => _price.Set(value);
        }

        public string Volume
        {
            get => _volume.Get();
            private set => _volume.Set(value);
        }

        public decimal? RatioBetweenVolumeAndMaxVolume
        {
            get => _ratioBetweenVolumeAndMaxVolume.Get();
            private set => _ratioBetweenVolumeAndMaxVolume.Set(value);
        }

        public void Update(Quote price, decimal volume, decimal ratio)
        {
            Price = price;
            Volume = GetFormattedVolume(volume);
            RatioBetweenVolumeAndMaxVolume = ratio;
        }

        /// <summary>
        /// Sets all three values to null, so the row shows blank rather than being removed; a later
        /// Update fills it again.
        /// </summary>
        public void Hide()
        {
            Price = null;
            Volume = null;
            RatioBetweenVolumeAndMaxVolume = null;
        }

        private string GetFormattedVolume(decimal volume)
        {
            // The third argument is true only when the asset class trades in units, and the last
            // argument is true on every call.
            return _sizeFormatter.Format(volume, _symbol, _assetClassTradingMode == AssetClassTradingMode.Units, true);
        }

        public void Dispose()
        {
            _price.Dispose();
            _volume.Dispose();
            _ratioBetweenVolumeAndMaxVolume.Dispose();
        }
    }
}
