/*
 * Tabbed trade page whose tabs arrive in two stages from a tab provider. The constructor adds the
 * light tabs, a watchlist tab plus a chart tab when chart workspaces are enabled. InitializeAsync
 * then waits for the main application's initialized signal, adds the full set, and leaves out the
 * bonuses tab unless the account has a broker or partner bonus. After that, account-info updates
 * add or remove the bonuses tab, and duplicated-watchlist events and the back button steer the
 * selection to the Watchlists tab. Parameters can ask for the add-symbols command to run or for a
 * jump to funds management on a chosen tab.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Services.App;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.Charts;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.Registry;
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Validation;
using ToolbarItemKind = Mobile.ViewModels.Base.TabToolbarItems.TabToolbarItemKind;
using System.Linq;
using Mobile.ViewModels.Instrumentation.Threading;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    [Export(InstanceKind.Transient, typeof(ITradeAppViewModel), typeof(TradeAppViewModel))]
    public class TradeAppViewModel : TabbedPageViewModel<TradeAppViewModelParameters, TradeTabs>, ITradeAppViewModel
    {
        /// <summary>
        /// Pairs each of the eight TradeTabs values with an interface type, for the tabbed base
        /// class to use.
        /// </summary>
        protected override Dictionary<TradeTabs, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary<TradeTabs, Type>
        {
            {
                TradeTabs.Chart, typeof(IChartsTabViewModel)
            },
            {
                TradeTabs.Watchlists, typeof(IWatchlistTabViewModel)
            },
            {
                TradeTabs.Positions, typeof(IPositionsTabViewModel)
            },
            {
                TradeTabs.Orders, typeof(IOrdersTabViewModel)
            },
            {
                TradeTabs.PriceAlerts, typeof(IPriceAlertsTabViewModel)
            },
            {
                TradeTabs.History, typeof(IHistoryTabViewModel)
            },
            {
                TradeTabs.Transactions, typeof(ITransactionsTabViewModel)
            },
            {
                TradeTabs.Bonuses, typeof(IMainBonusesTabViewModel)
            }
        };

        /// <summary>
        /// Lazy, so the add-symbols command is only resolved when the initialization parameters ask
        /// for it.
        /// </summary>
        private readonly Lazy<IAddSymbolsCommand> _addSymbolsCommand;

        private readonly IConfirmApplicationExitService _confirmApplicationExitService;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly IMultiAppNavigationService _multiAppNavigationService;

        private readonly ITradeTabsProvider _tradeTabsProvider;

        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        private readonly IWatchlistDuplicatedNotificationService _watchlistDuplicatedNotificationService;

        public TradeAppViewModel(Lazy<IAddSymbolsCommand> addSymbolsCommandLazy,
            IFactory<ITradeTabsProvider> tradeTabsProviderFactory,
            ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IConfirmApplicationExitService confirmApplicationExitService,
            IScreenAnalyticService screenAnalyticService,
            IWatchlistDuplicatedNotificationService watchlistDuplicatedNotificationService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory,
            IMultiAppNavigationService multiAppNavigationService) :
            base(mainThreadDispatcher,
                privateCancellationTokenFactory,
                fluidOnBoardingRibbonViewModelFactory,
                screenAnalyticService,
                currentCultureService,
                validationAdapterFactory)
        {
            // The provider is created per page, and this page disposes it in Dispose.
            _tradeTabsProvider = tradeTabsProviderFactory.Create();
            _mainThreadDispatcher = mainThreadDispatcher;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _confirmApplicationExitService = confirmApplicationExitService;
            _watchlistDuplicatedNotificationService = watchlistDuplicatedNotificationService;
            _multiAppNavigationService = multiAppNavigationService;

            _addSymbolsCommand = addSymbolsCommandLazy;

            // The account selector lists all accounts and is disposed along with this page.
            LinkedAccountsSelectorViewModel = linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);

            // Both handlers stay subscribed until Dispose. Account updates that arrive before
            // initialization finishes are ignored by OnTradingAccountInfoUpdated.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _watchlistDuplicatedNotificationService.Duplicated += OnWatchlistDuplicated;

            // Only the light tabs are added here, so the page has a watchlist (and maybe a chart)
            // to show before the full set is ready.
            AddTabs(_tradeTabsProvider.LightTabs);
        }

        /// <summary>
        /// True if either bonus has a value. For example, a broker bonus with no partner bonus
        /// still counts as having bonuses.
        /// </summary>
        private bool HasBonuses => _tradingAccountInfoRepository.TradingAccountInfo.BonusFromBroker.HasValue ||
            _tradingAccountInfoRepository.TradingAccountInfo.BonusFromPartner.HasValue;

        public override bool IsSecondInitializationAllowed
        {
            get { return true; }
        }

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        /// <summary>
        /// Back on the watchlist tab starts the exit confirmation. Back on any other tab returns to
        /// Watchlists instead of leaving the page.
        /// </summary>
        public void HandleBackPressed()
        {
            if (SelectedTabViewModel is IWatchlistTabViewModel)
            {
                _confirmApplicationExitService.Start();
                return;
            }

            SetSelectedTab(TradeTabs.Watchlists);
        }

        /// <summary>
        /// Keeps the bonuses tab in step with the account's bonus state after initialization.
        /// </summary>
        private void OnTradingAccountInfoUpdated()
        {
            // Before initialization the bonuses tab is not shown yet, and InitializeAsync applies
            // the same HasBonuses filter itself.
            if (!IsInitialized)
            {
                return;
            }

            // Single requires exactly one bonuses tab in FullTabs. The full list holds one in both
            // build layouts.
            var bonusTab = _tradeTabsProvider.FullTabs.Single(model => model is IMainBonusesTabViewModel);
            // This runs on every account update, so AddTabs or RemoveTabs may be called for a tab
            // that is already present or already gone.
            if (HasBonuses)
            {
                AddTabs(bonusTab);
                return;
            }

            RemoveTabs(bonusTab);
        }

        /// <summary>
        /// Steps run in order: base initialization, then waiting for the full tabs, then adding
        /// them, then optional follow-up actions, and finally a property-change broadcast.
        /// </summary>
        protected override async Task InitializeAsync(TradeAppViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // This wait does not finish until the main application signals it is initialized, so
            // the full tabs cannot appear before that.
            await _tradeTabsProvider.InitializeFullTabs(cancellationToken);

            // Each tab passes unless it is the bonuses tab and the account has no bonus. With no
            // bonus, the chart build adds seven of its eight tabs.
            var tabsToAdd = _tradeTabsProvider.FullTabs.Where(vm => HasBonuses || !(vm is IMainBonusesTabViewModel)).ToArray();

            AddTabs(tabsToAdd);

            // The command is queued on the main thread and not awaited, so initialization goes on
            // without waiting for it to finish.
            if (parameters.ExecuteAddSymbolToWatchlistCommand)
            {
                _mainThreadDispatcher.ExecuteAsync(() =>
                {
                    _addSymbolsCommand.Value.Execute();
                }).IgnoreResult();
            }


            // Any funds-management action leads to a navigation to the FundsManagement app. The
            // switch only chooses which tab that app should open.
            if (parameters.FundsManagementAction.HasValue)
            {
                var fundsManagementParameters = new FundsManagementViewModelParameters();
                
                // Every deposit action, whether embedded, external browser or broker OAuth, on
                // live or demo, opens the Deposits tab.
                switch (parameters.FundsManagementAction.NotNull())
                {
                    case FundsManagementAction.OpenEmbeddedFundsManagement:
                    case FundsManagementAction.OpenLiveDepositInExternalBrowser:
                    case FundsManagementAction.OpenDemoDepositInExternalBrowser:
                    case FundsManagementAction.OpenDemoDepositBrokerOAuth:
                    case FundsManagementAction.OpenLiveDepositBrokerOAuth:
                        fundsManagementParameters.DesiredTabKind = FundsManagementTabKind.Deposits;
                        break;
                        
                    // Every withdrawal action, live or demo, opens the Withdrawal tab.
                    case FundsManagementAction.OpenLiveWithdrawalInExternalBrowser:
                    case FundsManagementAction.OpenLiveWithdrawalBrokerOAuth:
                    case FundsManagementAction.OpenDemoWithdrawalInExternalBrowser:
                    case FundsManagementAction.OpenDemoWithdrawalBrokerOAuth:
                        fundsManagementParameters.DesiredTabKind = FundsManagementTabKind.Withdrawal;
                        break;

                    // These actions keep the funds-management default tab, because DesiredTabKind
                    // is left unset.
                    case FundsManagementAction.NavigateToActivateAccount:
                    case FundsManagementAction.Fallback:
                        break;

                    // An enum value that no case lists throws here, before any navigation happens.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                await _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, fundsManagementParameters, cancellationToken);
            }

            // Raised last, so bindings see the tabs and state after all the steps above.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// After a watchlist is duplicated, the page switches to Watchlists.
        /// </summary>
        private void OnWatchlistDuplicated()
        {
            SetSelectedTab(TradeTabs.Watchlists);
        }

        /// <summary>
        /// Unsubscribes from events first, then disposes the selector and provider, and calls the
        /// base last.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            _watchlistDuplicatedNotificationService.Duplicated -= OnWatchlistDuplicated;
            LinkedAccountsSelectorViewModel.Dispose();

            // The provider unregisters and disposes only the tab view models it actually created.
            _tradeTabsProvider.Dispose();

            base.Dispose();
        }
    }

    /// <summary>
    /// Page parameters. With no argument the desired tab is Watchlists. The two extra flags request
    /// the add-symbols command and a funds-management jump during initialization.
    /// </summary>
    public class TradeAppViewModelParameters : TabbedViewModelInitParameters<TradeTabs>
    {
        public TradeAppViewModelParameters()
        {
            DesiredTabKind = TradeTabs.Watchlists;
        }

        public TradeAppViewModelParameters(TradeTabs desiredTabKind)
        {
            DesiredTabKind = desiredTabKind;
        }

        public bool ExecuteAddSymbolToWatchlistCommand { get; set; }
        
        public FundsManagementAction? FundsManagementAction { get; set; }
    }

    /// <summary>
    /// Builds the trade page's tab view models from lazy factories and registers each one with the
    /// active-tab registry. The light and full lists draw from the same Lazy fields.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(ITradeTabsProvider))]
    public class TradeTabsProvider : ITradeTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        /// <summary>
        /// Each tab is held as a Lazy, so tabs that are never listed are never created, and Dispose
        /// can skip them.
        /// </summary>
        private readonly Lazy<IMainBonusesTabViewModel> _bonusesTabViewModel;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Lazy<IChartsTabViewModel> _chartTabViewModel;
        private readonly Lazy<IMainHistoryTabViewModel> _historyTabViewModel;
        private readonly IMainApplicationInitializedSignalService _mainApplicationInitializedSignalService;
        private readonly Lazy<IMainOrdersTabViewModel> _ordersTabViewModel;
        private readonly Lazy<IMainPositionsTabViewModel> _positionsTabViewModel;
        private readonly Lazy<IMainPriceAlertsTabViewModel> _priceAlertsTabViewModel;
        private readonly Lazy<ITransactionsTabViewModel> _transactionsTabViewModel;
        private readonly Lazy<IWatchlistTabViewModel> _watchlistTabViewModel;

        public TradeTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            IBuildConfiguration buildConfiguration,
            Lazy<IWatchlistTabViewModel> watchlistTabViewModel,
            Lazy<IMainOrdersTabViewModel> ordersTabViewModel,
            Lazy<IMainPositionsTabViewModel> positionsTabViewModel,
            Lazy<IMainHistoryTabViewModel> historyTabViewModel,
            Lazy<IMainPriceAlertsTabViewModel> priceAlertsTabViewModel,
            Lazy<ITransactionsTabViewModel> transactionsTabViewModel,
            Lazy<IMainBonusesTabViewModel> bonusesTabViewModel,
            Lazy<IChartsTabViewModel> chartTabViewModel)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _mainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
            _buildConfiguration = buildConfiguration;
            _watchlistTabViewModel = watchlistTabViewModel;
            _ordersTabViewModel = ordersTabViewModel;
            _positionsTabViewModel = positionsTabViewModel;
            _historyTabViewModel = historyTabViewModel;
            _priceAlertsTabViewModel = priceAlertsTabViewModel;
            _transactionsTabViewModel = transactionsTabViewModel;
            _bonusesTabViewModel = bonusesTabViewModel;
            _chartTabViewModel = chartTabViewModel;
            // Starts empty rather than null, so FullTabs can be read safely before
            // InitializeFullTabs has run.
            FullTabs = Array.Empty<ITabViewModel>();
        }

        /// <summary>
        /// Each read calls GetLightTabs again and returns a new array.
        /// </summary>
        public ITabViewModel[] LightTabs => GetLightTabs();

        public ITabViewModel[] FullTabs { get; private set; }

        /// <summary>
        /// FullTabs stays empty until the main application's Initialized signal completes.
        /// </summary>
        public async Task InitializeFullTabs(IPublicCancellationToken cancellationToken)
        {
            await _mainApplicationInitializedSignalService.Initialized.ContinueInBackgroundWhenCancelled(cancellationToken);
            FullTabs = GetFullTabs();
        }

        /// <summary>
        /// Virtual, so a derived provider can supply a different light set.
        /// </summary>
        protected virtual ITabViewModel[] GetLightTabs()
        {
            // Without chart workspaces the light set is just the watchlist. With them, the chart
            // comes first and the watchlist second.
            if (!_buildConfiguration.IsChartWorkspacesEnabled)
            {
                return new ITabViewModel[]
                {
                    _watchlistTabViewModel
                        .CreateAndRegister(_activeTabViewModelRegistry)
                };
            }
            
            return new ITabViewModel[]
            {
                _chartTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _watchlistTabViewModel.CreateAndRegister(_activeTabViewModelRegistry)
            };
        }

        /// <summary>
        /// Fixed tab order: an optional chart, then watchlist, positions, orders, price alerts,
        /// history, transactions and bonuses, giving seven or eight tabs.
        /// </summary>
        private ITabViewModel[] GetFullTabs()
        {
            if (!_buildConfiguration.IsChartWorkspacesEnabled)
            {
                return new ITabViewModel[]
                {
                    _watchlistTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _positionsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _ordersTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _priceAlertsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _historyTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _transactionsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                    _bonusesTabViewModel.CreateAndRegister(_activeTabViewModelRegistry)
                };
            }
            
            return new ITabViewModel[]
            {
                _chartTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _watchlistTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _positionsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _ordersTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _priceAlertsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _historyTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _transactionsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry),
                _bonusesTabViewModel.CreateAndRegister(_activeTabViewModelRegistry)
            };
        }

        /// <summary>
        /// Handles all eight lazy tabs, whether they came from the light list, the full list, or
        /// were never created.
        /// </summary>
        public virtual void Dispose()
        {
            _watchlistTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _positionsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _ordersTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _priceAlertsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _historyTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _transactionsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _bonusesTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _chartTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
        }
    }
}
