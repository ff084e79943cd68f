/*
 * Runs the single symbol overview page. Every initialization first releases everything built for
 * the previous symbol, then creates a symbol context for the requested name, a watcher on it, the
 * status message and the tabs. It then ensures a tab is selected, builds the main tab's cards and
 * calls the base initialization last. All per-symbol objects are owned here and released in one
 * place, both on reinitialization and on Dispose. A watcher event for a vanished symbol disposes
 * and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// One overview page that is warmed up once and then opened again for other symbols: each
    /// initialization drops the previous symbol's tabs and builds them for the symbol named in the
    /// parameters. The page closes when its symbol disappears.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(SymbolOverviewViewModel), typeof(ISymbolOverviewViewModel))]
    public sealed class SymbolOverviewViewModel : TabbedPageViewModel<SymbolOverviewViewModelParameters, SymbolOverviewTabs>, ISymbolOverviewViewModel
    {
        /// <summary>
        /// Contexts from this factory are owned by this page and disposed in ReleaseSymbolState.
        /// </summary>
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly IFactory<ISymbolContext, ISymbolOverviewTabsProvider> _tabsProviderFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusMessageForSymbolOverviewViewModel> _symbolStatusMessageViewModelFactory;
        private readonly ISymbolOverviewTabKindToViewModelTypeDictionary _tabKindToViewModelTypeDictionary;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Holds the page title; setting it raises a change for Title.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _title;

        private ISymbolContext _symbolContext;
        private ISymbolContextWatcher _symbolContextWatcher;
        private ISymbolOverviewTabsProvider _tabsProvider;
        private ISymbolStatusMessageForSymbolOverviewViewModel _symbolStatusMessageViewModel;

        public SymbolOverviewViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IScreenAnalyticService screenAnalyticService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IFactory<ISymbolContext, ISymbolOverviewTabsProvider> tabsProviderFactory,
            IFactory<ISymbolContext, ISymbolStatusMessageForSymbolOverviewViewModel> symbolStatusMessageViewModelFactory,
            ISymbolOverviewTabKindToViewModelTypeDictionary tabKindToViewModelTypeDictionary,
            INavigationService navigationService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _symbolContextFactory = symbolContextFactory;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _tabsProviderFactory = tabsProviderFactory;
            _symbolStatusMessageViewModelFactory = symbolStatusMessageViewModelFactory;
            _tabKindToViewModelTypeDictionary = tabKindToViewModelTypeDictionary;
            _navigationService = navigationService;
            _title = MobileThreadSafeFields.CreateMutable<string>(this);
        }

        /// <summary>
        /// Each read asks the dictionary service to create the mapping again.
        /// </summary>
        protected override Dictionary<SymbolOverviewTabs, Type> TabKindToViewModelTypeDictionary => _tabKindToViewModelTypeDictionary.Create();

        /// <summary>
        /// Lets InitializeAsync run again on this same instance, which is how another symbol is
        /// opened.
        /// </summary>
        public override bool IsSecondInitializationAllowed => true;

        public override string Title => _title.Get();

        public ISymbolContext SymbolContext => _symbolContext;

        public ISymbolStatusMessageForSymbolOverviewViewModel SymbolStatusMessageViewModel
        {
            get => _symbolStatusMessageViewModel;
            private set
            {
                // Assigning the same instance raises no notification.
                if (ReferenceEquals(value, _symbolStatusMessageViewModel))
                {
                    return;
                }

                _symbolStatusMessageViewModel = value;
                RaisePropertyChanged(nameof(SymbolStatusMessageViewModel));
            }
        }

        /// <summary>
        /// The tabs are built before the base selects the desired tab, so the selection finds them.
        /// </summary>
        protected override async Task InitializeAsync(SymbolOverviewViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // On the first run all fields are null and nothing is released; on later runs the
            // previous symbol's tabs, watcher and context are gone before new ones are made.
            ReleaseSymbolState();

            // The await can stop through the cancellation token before any new watcher or tabs
            // exist.
            _symbolContext = await _symbolContextFactory.CreateForSomeSymbolAsync(parameters.SymbolName, cancellationToken);
            _symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);
            // Handled by OnSymbolNotFound until ReleaseSymbolState unsubscribes.
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;
            RaisePropertyChanged(nameof(SymbolContext));

            // When the context has no Value yet, the title is set to null.
            _title.Set(_symbolContext.Value?.Name, nameof(Title));
            SymbolStatusMessageViewModel = _symbolStatusMessageViewModelFactory.Create(_symbolContext);

            _tabsProvider = _tabsProviderFactory.Create(_symbolContext);
            // The provider owns the tab view models; SetUpTabs places them on the page, and
            // ReleaseSymbolState later removes them before disposing the provider.
            SetUpTabs(_tabsProvider.Tabs);
            // A reused overview lost its selection with the previous symbol's tabs, and a kind left pending by an
            // earlier open that no tab has (OrderForm) picks none of the new ones: it starts on the first tab, as a
            // fresh overview does.
            if (SelectedTabViewModel == null)
            {
                // Assumes the provider returns at least one tab; the first one's type is what gets
                // selected.
                SetSelectedTab(_tabsProvider.Tabs[0].GetType());
            }
            // The main tab's cards (chart, sentiment, news, ...) are built once its tab exists.
            await _tabsProvider.Tabs.OfType<MainTab.ISymbolOverviewMainTabViewModelBase>().Single().InitializeCards();

            await base.InitializeAsync(parameters, cancellationToken);
        }

        /// <summary>
        /// Disposes and closes this page, which runs Dispose and so releases the symbol state.
        /// </summary>
        private void OnSymbolNotFound()
        {
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Release order runs from dependents to source: watcher, tabs, status message, and finally
        /// the context they were all built from.
        /// </summary>
        private void ReleaseSymbolState()
        {
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
                _symbolContextWatcher.Dispose();
                _symbolContextWatcher = null;
            }

            if (_tabsProvider != null)
            {
                // Tabs leave the page before they are disposed, so the page never holds disposed
                // tabs.
                RemoveTabs(_tabsProvider.Tabs);
                _tabsProvider.Dispose();
                _tabsProvider = null;
            }

            (_symbolStatusMessageViewModel as IDisposable)?.Dispose();
            // Cleared through the field, not the property, so no change notification is raised
            // here; the next initialization's assignment raises one.
            _symbolStatusMessageViewModel = null;
            _symbolContext?.Dispose();
            _symbolContext = null;
        }

        public override void Dispose()
        {
            // The base is disposed first, then the symbol state, and the title field last.
            base.Dispose();
            ReleaseSymbolState();
            _title.Dispose();
        }
    }
}
