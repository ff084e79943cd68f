/*
 * Builds the three tab view models of the copy screen and ties their lifetime to this provider.
 * The constructor creates the tabs in a fixed order and registers them with the active-tab
 * registry. Dispose passes the same array back so that the registry can unregister and dispose
 * those tabs. The provider is exported per request, so each instance owns its own set of tabs.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Apps.CopyApp
{
    [Export(InstanceKind.PerRequest, "Copy", typeof(ICopyAppTabsProvider))]
    public class CopyAppTabsProvider : ICopyAppTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFactory<ICopyingTabViewModel> _copyingTabViewModelFactory;
        private readonly IFactory<IFavoriteStrategyProvidersTabViewModel> _favoriteStrategyProvidersTabViewModelFactory;

        private readonly IFactory<IFilteredStrategyProvidersTabViewModel>
            _filteredStrategyProvidersTabViewModelFactory;

        public CopyAppTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IFilteredStrategyProvidersTabViewModel> filteredStrategyProvidersTabViewModelFactory,
            IFactory<ICopyingTabViewModel> copyingTabViewModelFactory,
            IFactory<IFavoriteStrategyProvidersTabViewModel> favoriteStrategyProvidersTabViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _filteredStrategyProvidersTabViewModelFactory = filteredStrategyProvidersTabViewModelFactory;
            _copyingTabViewModelFactory = copyingTabViewModelFactory;
            _favoriteStrategyProvidersTabViewModelFactory = favoriteStrategyProvidersTabViewModelFactory;

            // ToArray runs the lazy CreateTabs iterator exactly once, so the registry, the Tabs
            // property and Dispose all refer to the same three instances rather than to fresh ones
            // made by a second enumeration.
            Tabs = CreateTabs().ToArray();
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        /// <summary>
        /// Passes back the same array that was registered, so exactly the tabs this provider
        /// created are unregistered and disposed.
        /// </summary>
        public void Dispose() => _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);

        /// <summary>
        /// The yield order sets the tab order: the filtered strategy provider list first, then
        /// copying, then favorites.
        /// </summary>
        private IEnumerable<ITabViewModel> CreateTabs()
        {
            yield return _filteredStrategyProvidersTabViewModelFactory.Create();
            yield return _copyingTabViewModelFactory.Create();
            yield return _favoriteStrategyProvidersTabViewModelFactory.Create();
        }
    }
}
