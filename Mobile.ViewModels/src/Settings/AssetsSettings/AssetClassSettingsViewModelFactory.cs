/*
 * Creates one asset-class settings view model per call, passing along the shared services it
 * holds, so callers supply only the asset class and the memento. It is registered as a single
 * instance per app, so every view model it creates receives the same service instances.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.SingleInstancePerApp, typeof(IAssetClassSettingsViewModelFactory))]
    public class AssetClassSettingsViewModelFactory : IAssetClassSettingsViewModelFactory
    {
        private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IAssetClassSettingsService _assetClassSettingsService;

        public AssetClassSettingsViewModelFactory(IAssetClassSettingsService assetClassSettingsService, ITradingAccountInfoRepository tradingAccountInfoRepository, IPickerNavigationCommandFactory pickerNavigationCommandFactory, IListOptionViewModelsFactory listOptionViewModelsFactory)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _listOptionViewModelsFactory = listOptionViewModelsFactory;
        }

        public IAssetClassSettingsViewModel Create(IAssetClass assetClass, AssetsSettingsMemento assetsSettingsMemento)
        {
            // The service's writable settings are passed through unchanged. If the service returns
            // null, the view model constructor builds its own settings from the asset class, the
            // memento and the trading account repository.
            var assetClassSettings = _assetClassSettingsService.GetWritableSettings(assetClass);
            return new AssetClassSettingsViewModel(assetClass, assetClassSettings, assetsSettingsMemento, _tradingAccountInfoRepository, _pickerNavigationCommandFactory, _listOptionViewModelsFactory);
        }
    }
}
