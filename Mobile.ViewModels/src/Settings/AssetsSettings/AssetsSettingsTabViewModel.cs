/*
 * Builds the assets settings tab as a live list of per-asset-class view models. The repository's
 * asset classes pass through a filter, the factory maps the filtered collection to view models,
 * and the mapped collection is exposed as a UI-thread collection. The tab has no toolbar items and
 * a null info message.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.Transient, typeof(IAssetsSettingsTabViewModel))]
    public class AssetsSettingsTabViewModel : ViewModel, IAssetsSettingsTabViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<IAssetClass> _filteredAssets;
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new IToolbarItemViewModel[0];

        public AssetsSettingsTabViewModel(IAssetClassSettingsViewModelFactory assetClassSettingsViewModelFactory, AssetsSettingsMemento assetsSettingsMemento, IViewModelCollectionFactory viewModelCollectionFactory,
            IAssetClassRepository assetClassRepository, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, IFactory<IAssetClassForSettingsTabFilter> assetClassForSettingsTabRelayFilterFactory)
        {
            // The filter is created per tab instance and decides which asset classes the filtered
            // collection keeps.
            var itemsFilter = assetClassForSettingsTabRelayFilterFactory.Create();
            _filteredAssets = 
                filteredRepositoryItemsCollectionFactory.Create(assetClassRepository.AssetClasses, itemsFilter);

            // The second delegate pairs an existing view model with an asset class by comparing
            // Name, so names serve as the key that links the two collections.
            var viewModelsCollection = viewModelCollectionFactory.Create(_filteredAssets, assetClass => assetClassSettingsViewModelFactory.Create(assetClass, assetsSettingsMemento),
                (assetClass, viewModel) => viewModel.Name == assetClass.Name);
            
            Assets = viewModelsCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IAssetClassSettingsViewModel> Assets { get; }

        public string AnalyticScreenId => "AssetsSettings";
        public string Title => MobileStrings.Assets;
        public string TabInfoMessage => null;


        public void Dispose()
        {
            // Disposes the filtered source first, then the UI-thread collection built on top of
            // it.
            _filteredAssets.Dispose();
            Assets?.Dispose();
        }
    }
}
