/*
 * View model for the watchlist tab. It waits for the main application's initialized signal before
 * creating the symbol list and header, so both stay null until then. A single
 * RaiseAllPropertiesChanged then tells bindings they exist. Header and footer are hidden while the
 * tutorial is on the list-of-symbols or closer-look-at-symbol step, and that flag is recomputed
 * whenever the tutorial step source is invalidated. Toolbar items come from a provider, and the
 * action button is a create-order command. Dispose releases what the tab created or subscribed to,
 * and a second call only logs an error.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Tutorial;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.ViewModel, typeof(IWatchlistTabViewModel), typeof(WatchlistTabViewModel))]
    public sealed class WatchlistTabViewModel : ViewModel, IWatchlistTabViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WatchlistTabViewModel));

        private readonly IMainApplicationInitializedSignalService _mainApplicationInitializedSignalService;
        private readonly ICalculatedField<bool> _showHeaderAndFooter;
        private readonly IFactory<IWatchlistSymbolListViewModel> _symbolListFactory;
        private readonly IWatchlistTabViewModelToolbarItemsProvider _toolbarItemsProvider;
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        private readonly IFactory<IWatchlistHeaderViewModel> _watchlistHeaderFactory;
        /// <summary>
        /// Guards Dispose so the release steps run at most once.
        /// </summary>
        private bool _isDisposed;

        public WatchlistTabViewModel(IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            IFactory<IWatchlistSymbolListViewModel> symbolListFactory,
            IFactory<IWatchlistHeaderViewModel> watchlistHeaderFactory,
            IWatchlistTabViewModelToolbarItemsProvider toolbarItemsProvider,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory)
        {
            _mainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
            _symbolListFactory = symbolListFactory;
            _watchlistHeaderFactory = watchlistHeaderFactory;
            _toolbarItemsProvider = toolbarItemsProvider;
            // The eager wrapper is created here and owned by this view model, which disposes it in
            // Dispose.
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
            // The calculated field caches CalculateShowHeaderAndFooter and is refreshed from the
            // invalidation handler subscribed above.
            _showHeaderAndFooter = this.CreateCalculatedField(nameof(ShowHeaderAndFooter), CalculateShowHeaderAndFooter);
            // The order parameters come from a factory with no symbol given.
            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(new NotSpecifiedSymbolMarketOrderParametersFactory());
            // These are the same two steps for which CalculateShowHeaderAndFooter hides the header
            // and footer.
            SupportedSteps = new[] { TutorialStep.ListOfSymbols, TutorialStep.CloserLookAtSymbol };
            // Not awaited, so the constructor returns before the symbol list and header exist.
            InitializePrivate();
        }

        public string AnalyticScreenId => "Watchlist";

        public IWatchlistSymbolListViewModel WatchlistSymbolList { get; private set; }

        public IWatchlistHeaderViewModel HeaderViewModel { get; private set; }

        public bool ShowHeaderAndFooter => _showHeaderAndFooter.Value;

        public IActionButtonCommand ActionButtonCommand { get; }

        public string Title => MobileStrings.Watchlists;

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _toolbarItemsProvider.TabToolbarItemViewModelCollection;

        public IEnumerable<TutorialStep> SupportedSteps { get; }

        /// <summary>
        /// Because this is async void, the constructor cannot observe an exception thrown after the
        /// await. The await delays creation of the children until the application signals it is
        /// initialized.
        /// </summary>
        private async void InitializePrivate()
        {
            await _mainApplicationInitializedSignalService.Initialized;

            WatchlistSymbolList = _symbolListFactory.Create();
            HeaderViewModel = _watchlistHeaderFactory.Create();

            // One notification covers both new children, and anything else bound to this view
            // model.
            RaiseAllPropertiesChanged();
        }

        private void OnTutorialCurrentStepValueSourceInvalidated() =>
            _showHeaderAndFooter.Refresh();

        /// <summary>
        /// Any other step gives true, and so does a null value, since "is not" matches null.
        /// Example: on the list-of-symbols step this is false; with no tutorial state it is true.
        /// </summary>
        private bool CalculateShowHeaderAndFooter() =>
            _tutorialCurrentStepValueSource.Value is not IListOfSymbolsTutorialState &&
            _tutorialCurrentStepValueSource.Value is not ICloserLookAtSymbolTutorialState;

        public void Dispose()
        {
            if (_isDisposed)
            {
                _logger.DevError("Double dispose is prohibited For watchlist tab view model");
                return;
            }

            _isDisposed = true;
            // The handler is removed before the source is disposed, so no invalidation reaches a
            // view model that is tearing down.
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Dispose();

            ActionButtonCommand.Dispose();
            // Null-conditional because Dispose can run before initialization has created these
            // children.
            WatchlistSymbolList?.Dispose();
            HeaderViewModel?.Dispose();
            _toolbarItemsProvider.Dispose();
        }
    }
}
