/*
 * Builds the view model for a paged balance strip. It creates five page view models, exposes the
 * current page and the page count from a shared state manager, and decides whether the strip shows
 * on the current screen and on the main menu. Each exposed value is a calculated field that an
 * event handler refreshes when one of its inputs reports a change, so every source is subscribed
 * in the constructor and unsubscribed in Dispose. Visibility on the current screen comes from a
 * service that checks the top navigated view model type against a fixed list of screen types that
 * hide the strip. The next and previous commands only forward to the state manager, whose change
 * events then refresh State and SelectedTabIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Contract the strip's view binds to: five page view models, paging commands, the current page
    /// state with its index and the page count, and two visibility flags for different placements.
    /// </summary>
    public interface IBalanceLineViewModel : IViewModel, IDisposable
    {
        IBalancePageViewModel BalancePageViewModel { get; }

        IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        IBonusesPageViewModel BonusesPageViewModel { get; }

        IMobileCommand SwitchToNextPageCommand { get; }

        BalanceLineState State { get; }

        int TabsCount { get; }

        int SelectedTabIndex { get; }

        IMobileCommand SwitchToPreviousPageCommand { get; }

        bool IsVisible { get; }

        bool IsVisibleOnMainMenu { get; }
    }

    /// <summary>
    /// Abstract base that owns the five pages and two commands it creates and disposes them in
    /// Dispose, so a derived class that overrides Dispose must call this one.
    /// </summary>
    public abstract class BalanceLineViewModel :
        ViewModel,
        IBalanceLineViewModel
    {
        private readonly IBalanceLineShowStatusPanelSettingReporterService _balanceLineShowStatusPanelSettingReporterService;
        private readonly IBalanceLineVisibilityService _balanceLineVisibilityService;
        private readonly IBalanceLineVisibleOnCurrentScreenService _balanceLineVisibleOnCurrentScreenService;
        private readonly Domain.Parameters.IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// Cached conjunction for the normal placement; it is recomputed only through
        /// OnVisibilityChanged.
        /// </summary>
        private readonly ICalculatedField<bool> _isVisibleField;
        /// <summary>
        /// Cached conjunction for the main-menu placement; it is recomputed from
        /// OnVisibilityChanged and OnCurrentBrokerConfigurationChanged.
        /// </summary>
        private readonly ICalculatedField<bool> _isVisibleOnMainMenuField;
        private readonly IKeyboardBasedHideBalanceLineValueSource _keyboardBasedHideBalanceLineValueSource;
        /// <summary>
        /// Position of the current state within the state manager's States; it is refreshed on both
        /// Changed and StatesChanged because either can move it.
        /// </summary>
        private readonly ICalculatedField<int> _selectedTabIndex;
        private readonly ICalculatedField<BalanceLineState> _stateField;
        private readonly IBalanceLineStateManager _stateManager;
        private readonly ICalculatedField<int> _tabsCountField;

        protected BalanceLineViewModel
            (
            IBalanceLineVisibilityService balanceLineVisibilityService,
            IBalanceLineVisibleOnCurrentScreenService balanceLineVisibleOnCurrentScreenService,
            IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService,
            IKeyboardBasedHideBalanceLineValueSource keyboardBasedHideBalanceLineValueSource,
            Domain.Parameters.IBrokerConfigurationRepository brokerConfigurationRepository,
            IBalanceLineStateManager stateManager,
            IFactory<IBalancePageViewModel> balancePageViewModelFactory,
            IFactory<IBalanceInUsdPageViewModel> balanceInUsdPageViewModelFactory,
            IFactory<IFreeMarginPageViewModel> freeMarginPageViewModelFactory,
            IFactory<ITradingSessionsPageViewModel> tradingSessionsPageViewModelFactory,
            IFactory<IBonusesPageViewModel> bonusesPageViewModelFactory)
        {
            _balanceLineVisibilityService = balanceLineVisibilityService;
            _balanceLineVisibleOnCurrentScreenService = balanceLineVisibleOnCurrentScreenService;
            _balanceLineShowStatusPanelSettingReporterService = balanceLineShowStatusPanelSettingReporterService;
            _keyboardBasedHideBalanceLineValueSource = keyboardBasedHideBalanceLineValueSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _stateManager = stateManager;
            // The index is looked up each time it is refreshed rather than counted by the
            // commands, so it stays consistent with whatever list the state manager holds.
            _selectedTabIndex = CalculatedFields.CreateCalculatedField(this, nameof(SelectedTabIndex), () => _stateManager.States.IndexOf(_stateManager.State));
            _stateField = CalculatedFields.CreateCalculatedField(this, nameof(State), () => _stateManager.State);
            // All four inputs must agree. The line is hidden if it is globally hidden, if the top
            // screen is in the disabled list, if the status-panel setting is off, or if the
            // keyboard source reports true.
            _isVisibleField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsVisible),
                () => _balanceLineVisibilityService.IsVisible &&
                      _balanceLineVisibleOnCurrentScreenService.IsVisible &&
                      _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting &&
                      !_keyboardBasedHideBalanceLineValueSource.Value);
            // Same rule as IsVisible, except that the per-screen check is replaced by the current
            // broker configuration's IsBottomMenuEnabled flag.
            _isVisibleOnMainMenuField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsVisibleOnMainMenu),
                () => _balanceLineVisibilityService.IsVisible &&
                      _brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled &&
                      _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting &&
                      !_keyboardBasedHideBalanceLineValueSource.Value);
            // Page count is read straight from the length of the state manager's States.
            _tabsCountField = CalculatedFields.CreateCalculatedField(this, nameof(TabsCount), () => _stateManager.States.Length);

            // Pages are created once, here, and live as long as this view model; Dispose disposes
            // each of them.
            BalancePageViewModel = balancePageViewModelFactory.Create();
            BalanceInUsdPageViewModel = balanceInUsdPageViewModelFactory.Create();
            FreeMarginPageViewModel = freeMarginPageViewModelFactory.Create();
            TradingSessionsPageViewModel = tradingSessionsPageViewModelFactory.Create();
            BonusesPageViewModel = bonusesPageViewModelFactory.Create();
            SwitchToNextPageCommand = new MobileRelayCommand(GoToNextPage);
            SwitchToPreviousPageCommand = new MobileRelayCommand(GoToPreviousPage);

            // Every handler attached here has a matching detach in Dispose. Without it, the
            // longer-lived services would keep this view model and its pages reachable after
            // disposal.
            _balanceLineVisibilityService.IsVisibleChanged += OnVisibilityChanged;
            _balanceLineVisibleOnCurrentScreenService.IsVisibleChanged += OnVisibilityChanged;
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged += OnVisibilityChanged;
            _keyboardBasedHideBalanceLineValueSource.Invalidated += KeyboardBasedHideBalanceLineValueSourceOnInvalidated;
            _stateManager.Changed += OnStateChanged;
            _stateManager.StatesChanged += OnStatesChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        public IBalancePageViewModel BalancePageViewModel { get; }

        public IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        public IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        public ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        public IMobileCommand SwitchToNextPageCommand { get; }

        public BalanceLineState State => _stateField.Value;
        public int TabsCount => _tabsCountField.Value;
        public int SelectedTabIndex => _selectedTabIndex.Value;

        public IMobileCommand SwitchToPreviousPageCommand { get; }

        public bool IsVisible => _isVisibleField.Value;

        public bool IsVisibleOnMainMenu => _isVisibleOnMainMenuField.Value;

        /// <summary>
        /// Only the main-menu flag reads the broker configuration, so only that field is refreshed.
        /// </summary>
        private void OnCurrentBrokerConfigurationChanged()
        {
            _isVisibleOnMainMenuField.Refresh();
        }

        /// <summary>
        /// The keyboard source reports a change through Invalidated rather than a typed event. Both
        /// visibility fields read its Value, so it takes the shared refresh path.
        /// </summary>
        private void KeyboardBasedHideBalanceLineValueSourceOnInvalidated()
        {
            OnVisibilityChanged();
        }

        /// <summary>
        /// A new list can shift the index even when the current state is unchanged. For example,
        /// with States [A, B, C] and state C the index is 2; if the list becomes [A, C], the index
        /// becomes 1.
        /// </summary>
        private void OnStatesChanged()
        {
            _tabsCountField.Refresh();
            _selectedTabIndex.Refresh();
        }

        /// <summary>
        /// A page switch changes State and its index but not the count, so TabsCount is left alone.
        /// </summary>
        private void OnStateChanged()
        {
            _stateField.Refresh();
            _selectedTabIndex.Refresh();
        }

        /// <summary>
        /// Nothing is refreshed here; the state manager's Changed event drives OnStateChanged,
        /// which updates the bound values.
        /// </summary>
        private void GoToNextPage()
        {
            _stateManager.NextPage();
        }

        private void GoToPreviousPage()
        {
            _stateManager.PreviousPage();
        }

        /// <summary>
        /// Three of the four inputs are shared by both visibility rules, so both fields are
        /// refreshed on any of these events.
        /// </summary>
        private void OnVisibilityChanged()
        {
            _isVisibleField.Refresh();
            _isVisibleOnMainMenuField.Refresh();
        }

        /// <summary>
        /// Virtual so derived classes can release their own resources. It detaches all seven
        /// handlers before disposing the commands and pages, so no event reaches an
        /// already-disposed page.
        /// </summary>
        public virtual void Dispose()
        {
            _balanceLineVisibilityService.IsVisibleChanged -= OnVisibilityChanged;
            _balanceLineVisibleOnCurrentScreenService.IsVisibleChanged -= OnVisibilityChanged;
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged -= OnVisibilityChanged;
            _keyboardBasedHideBalanceLineValueSource.Invalidated -= KeyboardBasedHideBalanceLineValueSourceOnInvalidated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            _stateManager.StatesChanged -= OnStatesChanged;
            _stateManager.Changed -= OnStateChanged;

            ((IDisposable)SwitchToNextPageCommand).Dispose();
            ((IDisposable)SwitchToPreviousPageCommand).Dispose();
            BalancePageViewModel.Dispose();
            BalanceInUsdPageViewModel.Dispose();
            FreeMarginPageViewModel.Dispose();
            TradingSessionsPageViewModel.Dispose();
            BonusesPageViewModel.Dispose();
        }
    }

    /// <summary>
    /// Global on/off switch for the strip, independent of screen, settings and keyboard.
    /// </summary>
    public interface IBalanceLineVisibilityService
    {
        bool IsVisible { get; }

        event Action IsVisibleChanged;
    }

    /// <summary>
    /// Registered as one shared instance. IsVisible is constant, so with this implementation the
    /// strip's visibility is decided only by the other three inputs.
    /// </summary>
    [Export(InstanceKind.SingleInstancePerClass, typeof(IBalanceLineVisibilityService))]
    public class BalanceLineVisibilityService : IBalanceLineVisibilityService
    {
        public bool IsVisible => true;

        public event Action IsVisibleChanged;
    }

    public interface IBalanceLineVisibleOnCurrentScreenService : IDisposable
    {
        bool IsVisible { get; }

        bool IsButtonVisibleOnNavigationBar { get; }

        event Action IsVisibleChanged;
    }

    public class BalanceLineVisibleOnCurrentScreenService : IBalanceLineVisibleOnCurrentScreenService
    {
        /// <summary>
        /// Screen view model types on which the strip is hidden. Matching uses IsAssignableFrom, so
        /// any class implementing a listed interface, or deriving from a listed class, also hides
        /// the strip. The list is scanned in order on every read of IsVisible.
        /// </summary>
        private static readonly IEnumerable<Type> ScreensWithDisabledBalanceLine = new[]
        {
            typeof(CreateAccount.Demo.ICreateDemoAccountFormViewModel),
            typeof(CreateAccount.Live.ICreateLiveAccountFormViewModel),
            typeof(Chart.FullScreenChart.IPhoneFullScreenChartViewModel),
            typeof(Chart.IndicatorList.IIndicatorCollectionViewModel),
            typeof(Chart.Options.IChartOptionsPageViewModel),
            typeof(Apps.FundsManagementApp.IFundsManagementViewModel),
            typeof(CId.CIdLoginViewModel),
            typeof(CId.CIdCreateAccountViewModel),
            typeof(CId.Elronex.ElronexLoginViewModel),
            typeof(CreateAccount.Elronex.ElronexCreateAccountViewModel),
            typeof(Accounts.ManageProfileViewModel),
            typeof(CId.Solsato.SolsatoAuthenticationViewModel),
            typeof(CId.Elronex.ElronexResetPasswordViewModel),
            typeof(Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel),
            typeof(Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel),
            typeof(Settings.ISettingsViewModel),
            typeof(Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel),
            typeof(Apps.TradeApp.Watchlist.IEditWatchlistViewModel),
            typeof(Apps.ChatApp.IChatAppViewModel),
            typeof(Apps.CopyApp.ICopyAppViewModel),
            typeof(Mobile.ViewModels.Chart.Drawings.IDrawingCollectionViewModel),
            typeof(Mobile.ViewModels.MaintenanceMode.IMaintenanceModeViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.ISetEquityStopLossViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IRemoveFundsViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.IStopCopyingViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderPageViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter.IStrategyProvidersFilterViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.IFollowerDetailsViewModel),
            typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Details.ITradingCentralTargetDetailsViewModel),
            typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral.IBbspNeutralTargetDetailsScreenViewModel),
            typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort.IBbspLongShortTargetDetailsScreenViewModel),
            typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Settings.ITargetSettingsViewModel),
            typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IAddIndicatorViewModel),
            typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabbedViewModel),
            typeof(Mobile.ViewModels.Browser.Internal.BrowserViewModel),
            typeof(Mobile.ViewModels.AppleHiddenEmailPage.AppleHiddenEmailPageViewModel),
            typeof(Mobile.ViewModels.Accounts.TradingAccountsViewModel),
            typeof(Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountViewModel),
            typeof(Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountViewModel),
            typeof(Mobile.ViewModels.PickerPage.IPickerViewModel),
            typeof(Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel),
            typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel),
            typeof(Mobile.ViewModels.CreateAccount.ICreateCrossBrokerAccountViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertsViewModel),
            typeof(Mobile.ViewModels.CId.WebView.OAuthWebViewSignInViewModel),
            typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelsListViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningPageViewModel),
            typeof(Mobile.ViewModels.Apps.Automate.IAutomateAppViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Help.ICopyHelpViewModel),
            typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementsViewModel),
            typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingViewModel),
            typeof(Mobile.ViewModels.FollowUs.IFollowUsViewModel),
            typeof(Mobile.ViewModels.Apps.Invite.InviteLink.ISponsorProductsViewModel),
            typeof(Mobile.ViewModels.PlatformDeactivatedPage.IPlatformDeactivatedViewModel),
            typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolTreeViewModel),
            typeof(Mobile.ViewModels.WhatsNew.IWhatsNewViewModel),
            typeof(Mobile.ViewModels.ErrorScreens.InternetDisconnected.IInternetDisconnectedErrorScreenViewModel),
            typeof(Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.IBrokerSiteIsNotAvailableErrorScreenViewModel),
        };

        private readonly ITopViewModelService _topViewModelService;

        public BalanceLineVisibleOnCurrentScreenService(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            // A change of the top navigated type (dialogs excluded) is re-raised as
            // IsVisibleChanged, which BalanceLineViewModel handles in OnVisibilityChanged.
            _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged += RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
        }

        /// <summary>
        /// Virtual so subclasses can add conditions on top of the screen list.
        /// </summary>
        public virtual bool IsVisible
        {
            get
            {
                // Asserts main-thread access, because the top view model type is navigation state.
                ThreadAssert.IsMain();

                var topViewModelType = _topViewModelService.TypeOfNavigatableViewModelExceptDialogs;
                // With no navigated view model there is no screen to show the strip on, so it is
                // reported hidden.
                if (topViewModelType == null)
                {
                    return false;
                }

                // For example, if the top type is a class implementing
                // Settings.ISettingsViewModel, that entry's IsAssignableFrom returns true, Any
                // returns true, and the result is false.
                return !ScreensWithDisabledBalanceLine.Any(screenType => screenType.IsAssignableFrom(topViewModelType));
            }
        }

        /// <summary>
        /// The navigation bar button follows the same screen rule unless a subclass overrides it.
        /// </summary>
        public virtual bool IsButtonVisibleOnNavigationBar => IsVisible;

        public event Action IsVisibleChanged;

        /// <summary>
        /// Protected so subclasses whose extra conditions change can also notify listeners.
        /// </summary>
        protected void RaiseIsVisibleOnCurrentBrokerConfigurationChanged()
        {
            IsVisibleChanged.Raise();
        }

        /// <summary>
        /// Detaches from the navigation service, which otherwise would keep this instance alive.
        /// </summary>
        public virtual void Dispose()
        {
            _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged -= RaiseIsVisibleOnCurrentBrokerConfigurationChanged;
        }
    }

    /// <summary>
    /// Common base for page view models, so that the owner can dispose each of them through
    /// IDisposable.
    /// </summary>
    public interface IBalanceLinePageViewModel : IViewModel, IDisposable
    {
    }
}
