/*
 * Holds the trading mode setting for a single asset class, stored in a shared settings memento
 * keyed by asset class id. TradingMode is forced to fake spread betting when the trading account
 * says so. Otherwise it comes from the memento entry, which is created on first read with a
 * lots-or-units default. Writing the mode replaces the memento entry and then notifies every
 * listener of TradingModeChangedEvent.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;

using Mobile.Domain.Account;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.AssetClass
{
    [Export(InstanceKind.Singleton, typeof(IAssetClassSettings))]
    public class AssetClassSettings : IAssetClassSettings
    {
        private readonly IAssetClass _assetClass;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public AssetClassSettings(
            IAssetClass assetClass,
            AssetsSettingsMemento assetsSettingsMemento,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _assetClass = assetClass;
            _assetsSettingsMemento = assetsSettingsMemento;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            TradingModeChangedEvent = new Event<ITradingModeChangedListener>();
        }

        /// <summary>
        /// Wraps the mode read at this call in a ConstantValueSource. Fake spread betting is
        /// already applied to that value.
        /// </summary>
        public IValueSourcePerDependency<AssetClassTradingMode> CreateValueSource() =>
            new ConstantValueSource<AssetClassTradingMode>(TradingMode);

        public AssetClassTradingMode TradingMode
        {
            get
            {
                // The account flag takes precedence over the stored setting. The stored setting is
                // not read, and so not created, on this path.
                if (_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting)
                {
                    return AssetClassTradingMode.FakeSpreadBetting;
                }
                else
                {
                    return TradingModeWithoutFakeSpreadBetting;
                }
            }
        }

        public AssetClassTradingMode TradingModeWithoutFakeSpreadBetting
        {
            get
            {
                // With no stored entry, the default is lots when the class trades in lots, and
                // units otherwise.
                return _assetsSettingsMemento.AssetClasses.GetOrCreateItem(
                        _assetClass.Id,
                        id => new TradingModeMemento
                        {
                            AssetClassTradingMode = _assetClass.TradeInLots ? AssetClassTradingMode.Lots : AssetClassTradingMode.Units
                        })
                       .AssetClassTradingMode;
            }

            set
            {
                // Stores a fresh memento under the class id. Listeners are notified after the
                // store, so they read the new mode. They are notified even when the new value
                // equals the old one, because nothing compares the two.
                _assetsSettingsMemento.AssetClasses[_assetClass.Id] = new TradingModeMemento
                {
                    AssetClassTradingMode = value
                };

                TradingModeChangedEvent.ForEachListener(listener => listener.OnTradingModeChanged(_assetClass));
            }
        }

        public Event<ITradingModeChangedListener> TradingModeChangedEvent { get; }
    }
}
