/*
 * Hands out one AssetClassSettings per asset class, creating each on first request and caching it
 * in a dictionary. All instances share this service's settings memento and trading account
 * repository, so stored modes outlive cache resets. The cache is cleared whenever the asset class
 * repository's ready state changes. Dispose detaches that handler.
 */
using System;
using System.Collections.Generic;

using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

using Mobile.Domain.Account;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.AssetClass
{
    [Export(InstanceKind.Singleton, typeof(IAssetClassSettingsService))]
    public class AssetClassSettingsService : IAssetClassSettingsService, IDisposable
    {
        private readonly Dictionary<IAssetClass, AssetClassSettings> _assetClassSettings = new Dictionary<IAssetClass, AssetClassSettings>();
        private readonly IAssetClassRepository _assetClassRepository;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public AssetClassSettingsService(
            AssetsSettingsMemento assetsSettingsMemento,
            IAssetClassRepository assetClassRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _assetsSettingsMemento = assetsSettingsMemento;
            _assetClassRepository = assetClassRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _assetClassRepository.IsReadyChanged += OnAssetClassRepositoryIsReadyChanged;
        }

        public IAssetClassSettings GetSettings(IAssetClass assetClass)
        {
            // Read access asserts that it runs on the main thread. GetWritableSettings skips that
            // check but returns the same cached instance.
            ThreadAssert.IsMain();
            return GetSettingsInternal(assetClass);
        }

        public IAssetClassSettings GetWritableSettings(IAssetClass assetClass)
        {
            return GetSettingsInternal(assetClass);
        }

        private AssetClassSettings GetSettingsInternal(IAssetClass assetClass)
        {
            // Settings are built lazily, so a class gets its object on first request and later
            // calls return that same object.
            return _assetClassSettings.GetOrCreateItem(assetClass, ac => new AssetClassSettings(ac, _assetsSettingsMemento, _tradingAccountInfoRepository));
        }

        private void OnAssetClassRepositoryIsReadyChanged()
        {
            // Drops all cached objects, and the next request for any class builds a new one.
            // Listeners registered on an old object's TradingModeChangedEvent no longer hear about
            // changes made through the new one.
            _assetClassSettings.Clear();
        }

        public void Dispose()
        {
            _assetClassRepository.IsReadyChanged -= OnAssetClassRepositoryIsReadyChanged;
        }
    }
}
