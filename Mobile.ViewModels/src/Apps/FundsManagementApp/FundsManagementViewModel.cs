/*
 * Runs the funds management screen, a tabbed page that holds deposit and withdrawal tab view
 * models. It chooses which tabs exist, computes the title and the HideMenus flag, and decides
 * where back navigation goes. The constructor ties the HideMenus calculated field to three change
 * sources, so the flag is recomputed whenever any of them changes. InitializeAsync records the
 * fullscreen-chart flag, awaits the base initialization, then picks the tab set, creates the tabs
 * provider and adds its tabs. Dispose reverses those notifications and subscriptions and disposes
 * the objects this instance owns.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Services.App;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "PD0012:Type name <Name> contains prohibited postfix <PostfixName>", Justification = "<Pending>")]
    [Export(InstanceKind.PerDependency, "FundsManagement", typeof(IFundsManagementViewModel), typeof(FundsManagementViewModel))]
    public sealed class FundsManagementViewModel:
        TabbedPageViewModel<FundsManagementViewModelParameters, FundsManagementTabKind>,
        IFundsManagementViewModel
    {
        [NotNull] private readonly IAnalyticService _analyticService;
        [NotNull] private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        [NotNull] private readonly IBuildConfiguration _buildConfiguration;
        [NotNull] private readonly ICurrentAccountFundsManagementEnabledValueSource _currentAccountFundsManagementEnabledValueSource;
        [NotNull] private readonly IDepositScreenOpenEventSource _depositScreenOpenEventSource;
        [NotNull] private readonly IEnabledAppsValueSource _enabledAppsValueSource;
        [NotNull] private readonly IFundsManagementTabsProviderFactory _fundsManagementTabsProviderFactory;
        [NotNull] private readonly ICalculatedField<bool> _hideMenusField;
        [NotNull] private readonly IMultiAppNavigationService _multiAppNavigationService;
        [NotNull] private readonly INavigationService _navigationService;
        [NotNull] private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        [NotNull] private readonly ICalculatedField<string> _titleCalculatedField;

        /// <summary>
        /// Stays null until InitializeTabs runs, so Dispose uses ?. in case initialization never
        /// reached that point.
        /// </summary>
        [CanBeNull] private IFundsManagementTabsProvider _fundsManagementTabsProvider;
        /// <summary>
        /// Set once in InitializeTabs; CalculateTitle reads it, which is why the title field is
        /// refreshed right after it is assigned.
        /// </summary>
        private FundsManagementTabsSet _fundsManagementTabsSet;
        /// <summary>
        /// Kept from the parameters so that Dispose sends NotifyScreenClosed only when
        /// InitializeAsync sent NotifyScreenOpened.
        /// </summary>
        private bool _needsToBeExpandedOnFullscreenChart;

        public FundsManagementViewModel(
            [NotNull] IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource>
                currentAccountFundsManagementEnabledValueSourceFactory,
            [NotNull] IBrokerConfigurationRepository brokerConfigurationRepository,
            [NotNull] IMainThreadDispatcher mainThreadDispatcher,
            [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            [NotNull] IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            [NotNull] IDepositScreenOpenEventSource depositScreenOpenEventSource,
            [NotNull] IAnalyticService analyticService,
            [NotNull] INavigationService navigationService,
            [NotNull] IMultiAppNavigationService multiAppNavigationService,
            [NotNull] IScreenAnalyticService screenAnalyticService,
            [NotNull] IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            [NotNull] IFundsManagementTabsProviderFactory fundsManagementTabsProviderFactory,
            [NotNull] ICurrentCultureService currentCultureService,
            [NotNull] IValidationAdapterFactory validationAdapterFactory,
            [NotNull] IBuildConfiguration buildConfiguration,
            [NotNull] IEnabledAppsValueSource enabledAppsValueSource)
            : base(
                mainThreadDispatcher,
                privateCancellationTokenFactory,
                fluidOnBoardingRibbonViewModelFactory,
                screenAnalyticService,
                currentCultureService,
                validationAdapterFactory)
        {
            // The source comes from the factory keyed by Undefined, and this instance disposes it
            // in Dispose.
            _currentAccountFundsManagementEnabledValueSource =
                currentAccountFundsManagementEnabledValueSourceFactory.Create(FundsManagementTabKind.Undefined);
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _depositScreenOpenEventSource = depositScreenOpenEventSource;
            _analyticService = analyticService;
            _navigationService = navigationService;
            _multiAppNavigationService = multiAppNavigationService;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            // Used by the base tabbed page class; only Withdrawal and Deposits have an entry.
            TabKindToViewModelTypeDictionary = CreateTabKindToViewModelDictionary();
            _fundsManagementTabsProviderFactory = fundsManagementTabsProviderFactory;
            _buildConfiguration = buildConfiguration;
            _enabledAppsValueSource = enabledAppsValueSource;

            // Recomputed only on an explicit Refresh, which InitializeTabs makes after the tab set
            // is chosen.
            _titleCalculatedField = this.CreateCalculatedField(nameof(Title), CalculateTitle);
            
            // All four conditions must hold. For the last one, Portfolio at index 4 of the enabled
            // apps gives false, and index 5 or higher gives true. The second lambda raises
            // HideMenusChanged for listeners.
            _hideMenusField = this.CreateCalculatedField(nameof(HideMenus), () => _currentAccountFundsManagementEnabledValueSource.Value &&
                                                                                  _brokerConfigurationRepository.CurrentBrokerConfiguration.IsDepositAppEnabled &&
                                                                                  _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled &&
                                                                                  _enabledAppsValueSource.Value.IndexOf(AppKind.Portfolio) >= 5,
                () => HideMenusChanged.Raise());
            // Each of the three sources triggers the same refresh. Dispose removes all three
            // handlers.
            _currentAccountFundsManagementEnabledValueSource.Invalidated += RefreshHideMenus;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += RefreshHideMenus;
            _enabledAppsValueSource.Invalidated += RefreshHideMenus;
            // Computes the initial value before any change event has arrived.
            RefreshHideMenus();
        }
        
        [NotNull] protected override Dictionary<FundsManagementTabKind, Type> TabKindToViewModelTypeDictionary
        {
            get;
        }

        /// <summary>
        /// With broker OAuth the tab bar is hidden. In that mode GetFundsManagementTabsSet narrows
        /// the tabs to a single set when Deposits or Withdrawal is requested.
        /// </summary>
        public override bool ShowTabBar => !_buildConfiguration.IsBrokerOAuthEnabled;

        [NotNull] public override string Title => _titleCalculatedField.Value;

        /// <summary>
        /// When HideMenus is false, back always switches to the Chart app. When it is true, the
        /// screen closes itself only if navigation can do so without killing the app, and otherwise
        /// it also falls back to Chart.
        /// </summary>
        public void HandleBackPressed()
        {
            if (HideMenus &&  _navigationService.CanCloseWithoutKillApp())
            {
                _navigationService.TryDisposeAndClose(this);
                return;
            }

            _multiAppNavigationService.NavigateTo(AppKind.Chart, null, PublicCancellationToken.None);
        }

        public bool HideMenus => _hideMenusField.Value;

        public event Action HideMenusChanged;
        
        private void RefreshHideMenus()
        {
            _hideMenusField.Refresh();
        }

        /// <summary>
        /// A specific title is used only under broker OAuth with a single tab set. For example,
        /// OAuth with Withdrawal gives WithdrawalAppTitle, while without OAuth the general title is
        /// returned whatever the set is.
        /// </summary>
        [NotNull] private string CalculateTitle()
        {
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                if (_fundsManagementTabsSet == FundsManagementTabsSet.Deposits)
                {
                    return MobileStrings.DepositAppTitle;
                }

                if (_fundsManagementTabsSet == FundsManagementTabsSet.Withdrawal)
                {
                    return MobileStrings.WithdrawalAppTitle;
                }
            }

            return MobileStrings.FundsManagement_Title;
        }

        [NotNull]
        private static Dictionary<FundsManagementTabKind, Type> CreateTabKindToViewModelDictionary()
        {
            return new Dictionary<FundsManagementTabKind, Type>
            {
                [FundsManagementTabKind.Withdrawal] =
                    typeof(IWithdrawalTabViewModel),
                [FundsManagementTabKind.Deposits] =
                    typeof(IDepositTabViewModel)
            };
        }

        /// <summary>
        /// The two checks are independent. Only the deposit tab also raises the deposit-screen
        /// event source in addition to tracking analytics.
        /// </summary>
        protected override void OnSelectedTabViewModelChanged()
        {
            if (SelectedTabViewModel is IWithdrawalTabViewModel)
            {
                _analyticService.Track(new WithdrawalOpenedAnalyticEvent());
            }

            if (SelectedTabViewModel is IDepositTabViewModel)
            {
                _analyticService.Track(new DepositScreenOpenedAnalyticEvent());
                _depositScreenOpenEventSource.Raise();
            }
        }

        protected override async Task InitializeAsync(
            [NotNull] FundsManagementViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            // Stored before the base initialization so the open notification goes out first, and
            // so that Dispose knows whether to send the matching close.
            _needsToBeExpandedOnFullscreenChart = parameters.NeedsToBeExpandedOnFullscreenChart;
            if (_needsToBeExpandedOnFullscreenChart)
            {
                _openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
            }

            // Tabs are built only after the base initialization has completed.
            await base.InitializeAsync(parameters, cancellationToken);
            
            InitializeTabs(parameters);
        }

        private void InitializeTabs([NotNull] FundsManagementViewModelParameters parameters)
        {
            // Without OAuth the desired tab is selected before the tabs are added. With OAuth no
            // tab is selected here, and the set is narrowed instead.
            if (!_buildConfiguration.IsBrokerOAuthEnabled)
            {
                SetSelectedTab(parameters.DesiredTabKind);
            }
            
            _fundsManagementTabsSet = GetFundsManagementTabsSet(parameters);
            _fundsManagementTabsProvider = _fundsManagementTabsProviderFactory.Create(_fundsManagementTabsSet);
            
            _titleCalculatedField.Refresh();
            
            // The provider is kept in a field so Dispose can dispose it together with the tabs it
            // supplied.
            AddTabs(_fundsManagementTabsProvider.Tabs);
        }

        private FundsManagementTabsSet GetFundsManagementTabsSet(FundsManagementViewModelParameters parameters)
        {
            // OAuth with Deposits gives Deposits, and OAuth with Undefined falls to Both. Without
            // OAuth the result is always Both.
            return _buildConfiguration.IsBrokerOAuthEnabled
                ? parameters.DesiredTabKind switch
                {
                    FundsManagementTabKind.Withdrawal => FundsManagementTabsSet.Withdrawal,
                    FundsManagementTabKind.Deposits => FundsManagementTabsSet.Deposits,
                    _ => FundsManagementTabsSet.Both
                }
                : FundsManagementTabsSet.Both;
        }

        public override void Dispose()
        {
            // Mirrors the NotifyScreenOpened call in InitializeAsync.
            if (_needsToBeExpandedOnFullscreenChart)
            {
                _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            }
            
            _fundsManagementTabsProvider?.Dispose();

            // Unsubscribes from all three sources before disposing the owned value source, then
            // lets the base class clean up last.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= RefreshHideMenus;
            _currentAccountFundsManagementEnabledValueSource.Invalidated -= RefreshHideMenus;
            _enabledAppsValueSource.Invalidated -= RefreshHideMenus;
            _currentAccountFundsManagementEnabledValueSource.Dispose();
            base.Dispose();
        }
    }
}
