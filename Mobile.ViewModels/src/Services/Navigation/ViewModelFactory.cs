/*
 * Turns a requested view-model Type into an INavigatableViewModel by looking the Type up in a
 * table of parameterless creation delegates that the constructor builds once. Each delegate reads
 * the Value of an injected Lazy factory and calls its Create, so a factory is obtained only the
 * first time its entry is used and that Lazy keeps it for later calls. On every request, Create
 * first asks the thread-zone detector about the requested Type. When the answer is yes, the lookup
 * and construction run through the blocking UI-thread marshaller and the captured result is
 * returned; otherwise they run on the caller's thread. The constructor is protected and the table
 * is a protected field, so only a derived class can build this factory, and it can add or replace
 * entries once the base constructor has filled the table.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Threading;
using Mobile.AlgoModel;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.AppleHiddenEmailPage;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Elronex;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.FollowUs;
using Mobile.ViewModels.Instrumentation.ThreadZone;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.TestTools.Charts;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.WhatsNew;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Interfaces and concrete classes are separate keys, each with its own factory. Asking for
    /// typeof(ITradeAppViewModel) runs iTradeAppViewModelFactory, while typeof(TradeAppViewModel)
    /// runs tradeAppViewModelFactory, so a caller gets whatever the factory registered for the
    /// exact Type it passes. The lookup does no base-type or interface matching: a subclass of a
    /// registered class, or a class implementing a registered interface, is not found unless it has
    /// its own entry. Every result leaves this class typed as INavigatableViewModel, and callers
    /// cast it back themselves.
    /// </summary>
    public class ViewModelFactory : IViewModelFactory
    {
        /// <summary>
        /// Used only by ResolveInUIThread, and only for types the zone detector flags. The code
        /// here hands it a void delegate and reads the delegate's captured result after
        /// ExecuteBlocking returns.
        /// </summary>
        private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;
        private readonly Lazy<IFactory<Apps.Invite.InviteLink.ISponsorProductsViewModel>> _iSponsorProductsViewModelFactory;
        private readonly Lazy<IFactory<SponsorProductsViewModel>> _sponsorProductsViewModelFactory;
        /// <summary>
        /// Consulted on every Create call with the requested Type, before any factory is touched.
        /// Nothing in this class stores its answer, so the chosen thread follows the detector's
        /// answer for each request.
        /// </summary>
        private readonly IUIThreadZoneDetector _uiThreadZoneDetector;
        /// <summary>
        /// Keyed by the exact Type a caller navigates to. The values take no arguments, so anything
        /// needed to build a view model has to come from its factory, not from this class. Only the
        /// field reference is readonly. The dictionary itself stays mutable, so a derived class can
        /// add new types after the base constructor runs, or replace an entry by assigning through
        /// the indexer. Calling Add again for a key that is already present throws an
        /// ArgumentException.
        /// </summary>
        protected readonly Dictionary<Type, Func<INavigatableViewModel>> Map;

        /// <summary>
        /// Takes one Lazy factory per navigable type, plus the two thread helpers. Because every
        /// factory arrives wrapped in Lazy, building the table resolves none of them, so the cost
        /// of getting a factory falls on the first request for its type. Parameter order has no
        /// effect on lookup. What matters is that each parameter is captured by the entry for its
        /// own type below, because that table is the only link in this class between a Type and a
        /// factory. Adding a navigable type means adding both a parameter and an entry.
        /// </summary>
        protected ViewModelFactory(IBlockingUIThreadMarshaller blockingUIThreadMarshaller, IUIThreadZoneDetector uiThreadZoneDetector,
            Lazy<IFactory<ITestToolsViewModel>> iTestToolsViewModelFactory,
            Lazy<IFactory<StartupPerformanceTestToolViewModel>> startupPerformanceTestToolViewModelFactory,
            Lazy<IFactory<MemoryTrafficReportTestToolViewModel>> memoryTrafficReportTestToolViewModelFactory,
            Lazy<IFactory<AffectedSymbolListViewModel>> affectedSymbolListViewModelFactory,
            Lazy<IFactory<ISettingsViewModel>> iSettingsViewModelFactory,
            Lazy<IFactory<SettingsViewModel>> settingsViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel>> iSimpleShareViewModelFactory,
            Lazy<IFactory<SimpleShareViewModel>> simpleShareViewModelFactory,
            Lazy<IFactory<PartnerCenterViewModel>> partnerCenterViewModelFactory,
            Lazy<IFactory<IReferTabViewModel>> iReferTabViewModelFactory,
            Lazy<IFactory<ReferTabViewModel>> referTabViewModelFactory,
            Lazy<IFactory<IMaintenanceModeViewModel>> iMaintenanceModeViewModelFactory,
            Lazy<IFactory<MaintenanceModeViewModel>> maintenanceModeViewModelFactory,
            Lazy<IFactory<IActivateAccountViewModel>> iActivateAccountViewModelFactory,
            Lazy<IFactory<ActivateAccountViewModel>> activateAccountViewModelFactory,
            Lazy<IFactory<ISelectLanguageDialogViewModel>> iSelectLanguageDialogViewModelFactory,
            Lazy<IFactory<IForgotPasswordDialogViewModel>> iForgotPasswordDialogViewModelFactory,
            Lazy<IFactory<IStandardColorPickerPageViewModel>> iStandardColorPickerPageViewModelFactory,
            Lazy<IFactory<ICustomColorPickerPageViewModel>> iCustomColorPickerPageViewModelFactory,
            Lazy<IFactory<ICreateCrossBrokerAccountViewModel>> iCreateCrossBrokerAccountViewModelFactory,
            Lazy<IFactory<CreateLiveAccountViewModel>> createLiveAccountViewModelFactory,
            Lazy<IFactory<IElronexCreateAccountViewModel>> iElronexCreateAccountViewModelFactory,
            Lazy<IFactory<ElronexCreateAccountViewModel>> elronexCreateAccountViewModelFactory,
            Lazy<IFactory<CreateDemoAccountViewModel>> createDemoAccountViewModelFactory,
            Lazy<IFactory<CIdCreateAccountViewModel>> cIdCreateAccountViewModelFactory,
            Lazy<IFactory<CIdLoginViewModel>> cIdLoginViewModelFactory,
            Lazy<IFactory<OAuthWebViewSignInViewModel>> oAuthWebViewSignInViewModelFactory,
            Lazy<IFactory<ElronexLoginViewModel>> elronexLoginViewModelFactory,
            Lazy<IFactory<IElronexResetPasswordViewModel>> iElronexResetPasswordViewModelFactory,
            Lazy<IFactory<ElronexResetPasswordViewModel>> elronexResetPasswordViewModelFactory,
            Lazy<IFactory<SolsatoAuthenticationViewModel>> solsatoAuthenticationViewModelFactory,
            Lazy<IFactory<IChartDrawingsSetUpSwitcherViewModel>> iChartDrawingsSetUpSwitcherViewModelFactory,
            Lazy<IFactory<IDrawingLevelsListViewModel>> iDrawingLevelsListViewModelFactory,
            Lazy<IFactory<HtmlViewerViewModel>> htmlViewerViewModelFactory,
            Lazy<IFactory<IEditWatchlistViewModel>> iEditWatchlistViewModelFactory,
            Lazy<IFactory<EditWatchlistViewModel>> editWatchlistViewModelFactory,
            Lazy<IFactory<ITradeAppViewModel>> iTradeAppViewModelFactory,
            Lazy<IFactory<TradeAppViewModel>> tradeAppViewModelFactory,
            Lazy<IFactory<ISymbolOverviewViewModel>> iSymbolOverviewViewModelFactory,
            Lazy<IFactory<SymbolOverviewViewModel>> symbolOverviewViewModelFactory,
            Lazy<IFactory<IChartPriceAlertsViewModel>> iChartPriceAlertsViewModelFactory,
            Lazy<IFactory<ChartPriceAlertsViewModel>> chartPriceAlertsViewModelFactory,
            Lazy<IFactory<ICreateNewAlertViewModel>> iCreateNewAlertViewModelFactory,
            Lazy<IFactory<CreateNewAlertViewModel>> createNewAlertViewModelFactory,
            Lazy<IFactory<ModifyPositionTabbedViewModel>> modifyPositionTabbedViewModelFactory,
            Lazy<IFactory<IModifyPendingOrderViewModel>> iModifyPendingOrderViewModelFactory,
            Lazy<IFactory<ModifyPendingOrderViewModel>> modifyPendingOrderViewModelFactory,
            Lazy<IFactory<ICreateOrderViewModel>> iCreateOrderViewModelFactory,
            Lazy<IFactory<CreateOrderViewModel>> createOrderViewModelFactory,
            Lazy<IFactory<INewsTimelineViewModel>> iNewsTimelineViewModelFactory,
            Lazy<IFactory<NewsTimelineViewModel>> newsTimelineViewModelFactory,
            Lazy<IFactory<INewsDetailsViewModel>> iNewsDetailsViewModelFactory,
            Lazy<IFactory<NewsDetailsViewModel>> newsDetailsViewModelFactory,
            Lazy<IFactory<IMarketDepthPageViewModel>> iMarketDepthPageViewModelFactory,
            Lazy<IFactory<MarketDepthPageViewModel>> marketDepthPageViewModelFactory,
            Lazy<IFactory<IHistoryFilterViewModel>> iHistoryFilterViewModelFactory,
            Lazy<IFactory<HistoryFilterViewModel>> historyFilterViewModelFactory,
            Lazy<IFactory<IDealDetailsViewModel>> iDealDetailsViewModelFactory,
            Lazy<IFactory<DealDetailsViewModel>> dealDetailsViewModelFactory,
            Lazy<IFactory<IFindAndAddSymbolTreeViewModel>> iFindAndAddSymbolTreeViewModelFactory,
            Lazy<IFactory<FindAndAddSymbolTreeViewModel>> findAndAddSymbolTreeViewModelFactory,
            Lazy<IFactory<IFundsManagementViewModel>> iFundsManagementViewModelFactory,
            Lazy<IFactory<FundsManagementViewModel>> fundsManagementViewModelFactory,
            Lazy<IFactory<ElronexQuickDepositViewModel>> elronexQuickDepositViewModelFactory,
            Lazy<IFactory<IElronexQuickDepositViewModel>> iElronexQuickDepositViewModelFactory,
            Lazy<IFactory<CopyAppViewModel>> copyAppViewModelFactory,
            Lazy<IFactory<IBecomeStrategyProviderPageViewModel>> iBecomeStrategyProviderPageViewModelFactory,
            Lazy<IFactory<BecomeStrategyProviderPageViewModel>> becomeStrategyProviderPageViewModelFactory,
            Lazy<IFactory<StrategyProvidersFilterViewModel>> strategyProvidersFilterViewModelFactory,
            Lazy<IFactory<IStrategyProviderDetailsTabbedViewModel>> iStrategyProviderDetailsTabbedViewModelFactory,
            Lazy<IFactory<StrategyProviderDetailsTabbedViewModel>> strategyProviderDetailsTabbedViewModelFactory,
            Lazy<IFactory<CIdPositionDetailsPageViewModel>> cIdPositionDetailsPageViewModelFactory,
            Lazy<IFactory<CopyHelpViewModel>> copyHelpViewModelFactory,
            Lazy<IFactory<CopyDealDetailsPageViewModel>> copyDealDetailsPageViewModelFactory,
            Lazy<IFactory<IStopCopyingViewModel>> iStopCopyingViewModelFactory,
            Lazy<IFactory<StopCopyingViewModel>> stopCopyingViewModelFactory,
            Lazy<IFactory<IStartCopyingViewModel>> iStartCopyingViewModelFactory,
            Lazy<IFactory<StartCopyingViewModel>> startCopyingViewModelFactory,
            Lazy<IFactory<SetEquityStopLossViewModel>> setEquityStopLossViewModelFactory,
            Lazy<IFactory<IRestartCopyingViewModel>> iRestartCopyingViewModelFactory,
            Lazy<IFactory<RestartCopyingViewModel>> restartCopyingViewModelFactory,
            Lazy<IFactory<IRemoveFundsViewModel>> iRemoveFundsViewModelFactory,
            Lazy<IFactory<RemoveFundsViewModel>> removeFundsViewModelFactory,
            Lazy<IFactory<EmailStatementsViewModel>> emailStatementsViewModelFactory,
            Lazy<IFactory<IFollowerDetailsViewModel>> iFollowerDetailsViewModelFactory,
            Lazy<IFactory<FollowerDetailsViewModel>> followerDetailsViewModelFactory,
            Lazy<IFactory<IAddFundsViewModel>> iAddFundsViewModelFactory,
            Lazy<IFactory<AddFundsViewModel>> addFundsViewModelFactory,
            Lazy<IFactory<IChatAppViewModel>> iChatAppViewModelFactory,
            Lazy<IFactory<ChatAppViewModel>> chatAppViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel>> blotterAppViewModelFactory,
            Lazy<IFactory<CreateOrderHtmlViewModel>> createOrderHtmlViewModelFactory,
            Lazy<IFactory<ShowAffectedSymbolsHtmlViewModel>> showAffectedSymbolsHtmlViewModelFactory,
            Lazy<IFactory<FilterEventsViewModel>> filterEventsViewModelFactory,
            Lazy<IFactory<Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel>> autochartistSymbolAliasesViewModelFactory,
            Lazy<IFactory<Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel>> tradingCentralSymbolAliasesViewModelFactory,
            Lazy<IFactory<BrokerMessagesViewModel>> brokerMessagesViewModelFactory,
            Lazy<IFactory<IAutomateAppViewModel>> iAutomateAppViewModelFactory,
            Lazy<IFactory<AutomateAppViewModel>> automateAppViewModelFactory,
            Lazy<IFactory<ManageProfileViewModel>> manageAccountsViewModelFactory,
            Lazy<IFactory<IManageProfileViewModel>> iManageAccountsViewModelFactory,
            Lazy<IFactory<TradingAccountsViewModel>> tradingAccountsViewModelFactory,
            Lazy<IFactory<IStartCopyingWarningPageViewModel>> iStartCopyingWarningPageViewModel,
            Lazy<IFactory<StartCopyingWarningPageViewModel>> startCopyingWarningPageViewModel,
            Lazy<IFactory<AppleHiddenEmailPageViewModel>> appleHiddenEmailPageViewModelFactoryLazy,
            Lazy<IFactory<IInviteAppViewModel>> iInviteAppViewModelFactory,
            Lazy<IFactory<InviteAppViewModel>> inviteAppViewModelFactory,
            Lazy<IFactory<Apps.Invite.InviteLink.ISponsorProductsViewModel>> iSponsorProductsViewModelFactory,
            Lazy<IFactory<SponsorProductsViewModel>> sponsorProductsViewModelFactory,
            Lazy<IFactory<FollowUsViewModel>> followUsViewModelFactory,
            Lazy<IFactory<IFollowUsViewModel>> iFollowUsViewModelFactory,
            Lazy<IFactory<PlatformDeactivatedViewModel>> platformDeactivatedViewModelFactory,
            Lazy<IFactory<DownloadChartsViewModel>> downloadChartsViewModelFactory,
            Lazy<IFactory<IWhatsNewViewModel>> whatsNewViewModelFactory
        ) 
        {
            // Both thread helpers are stored before the table is built. The table's lambdas never
            // use them; only Create and ResolveInUIThread do.
            _blockingUIThreadMarshaller = blockingUIThreadMarshaller;
            _uiThreadZoneDetector = uiThreadZoneDetector;

            _iSponsorProductsViewModelFactory = iSponsorProductsViewModelFactory;
            _sponsorProductsViewModelFactory = sponsorProductsViewModelFactory;
            // The collection initializer calls Add for each pair, so registering the same Type
            // twice throws an ArgumentException here and construction fails outright. Each
            // lambda's result must convert implicitly to INavigatableViewModel, so an entry whose
            // factory produces an unrelated type will not compile. The lambdas capture the
            // constructor's Lazy parameters directly rather than fields, and nothing is resolved
            // until a lambda runs. Some entries are written with namespace-qualified type names.
            // That does not change the key, because typeof yields the same Type object however the
            // name is spelled.
            Map = new Dictionary<Type, Func<INavigatableViewModel>>
            {
                {typeof (IStartCopyingWarningPageViewModel), () => iStartCopyingWarningPageViewModel.Value.Create()},
                {typeof (StartCopyingWarningPageViewModel), () => startCopyingWarningPageViewModel.Value.Create()},
                {typeof (ITestToolsViewModel), () => iTestToolsViewModelFactory.Value.Create()},
                {typeof (StartupPerformanceTestToolViewModel), () => startupPerformanceTestToolViewModelFactory.Value.Create()},
                {typeof (MemoryTrafficReportTestToolViewModel), () => memoryTrafficReportTestToolViewModelFactory.Value.Create()},
                {typeof (AffectedSymbolListViewModel), () => affectedSymbolListViewModelFactory.Value.Create()},
                {typeof (ISettingsViewModel), () => iSettingsViewModelFactory.Value.Create()},
                {typeof (SettingsViewModel), () => settingsViewModelFactory.Value.Create()},
                {typeof (Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel), () => iSimpleShareViewModelFactory.Value.Create()},
                {typeof (SimpleShareViewModel), () => simpleShareViewModelFactory.Value.Create()},
                {typeof (PartnerCenterViewModel), () => partnerCenterViewModelFactory.Value.Create()},
                {typeof (IReferTabViewModel), () => iReferTabViewModelFactory.Value.Create()},
                {typeof (ReferTabViewModel), () => referTabViewModelFactory.Value.Create()},
                {typeof (IMaintenanceModeViewModel), () => iMaintenanceModeViewModelFactory.Value.Create()},
                {typeof (MaintenanceModeViewModel), () => maintenanceModeViewModelFactory.Value.Create()},
                {typeof (IActivateAccountViewModel), () => iActivateAccountViewModelFactory.Value.Create()},
                {typeof (ActivateAccountViewModel), () => activateAccountViewModelFactory.Value.Create()},
                {typeof (ISelectLanguageDialogViewModel), () => iSelectLanguageDialogViewModelFactory.Value.Create()},
                {typeof (IForgotPasswordDialogViewModel), () => iForgotPasswordDialogViewModelFactory.Value.Create()},
                {typeof (IStandardColorPickerPageViewModel), () => iStandardColorPickerPageViewModelFactory.Value.Create()},
                {typeof (ICustomColorPickerPageViewModel), () => iCustomColorPickerPageViewModelFactory.Value.Create()},
                {typeof (ICreateCrossBrokerAccountViewModel), () => iCreateCrossBrokerAccountViewModelFactory.Value.Create()},
                {typeof (CreateLiveAccountViewModel), () => createLiveAccountViewModelFactory.Value.Create()},
                {typeof (IElronexCreateAccountViewModel), () => iElronexCreateAccountViewModelFactory.Value.Create()},
                {typeof (ElronexCreateAccountViewModel), () => elronexCreateAccountViewModelFactory.Value.Create()},
                {typeof (CreateDemoAccountViewModel), () => createDemoAccountViewModelFactory.Value.Create()},
                {typeof (CIdCreateAccountViewModel), () => cIdCreateAccountViewModelFactory.Value.Create()},
                {typeof (CIdLoginViewModel), () => cIdLoginViewModelFactory.Value.Create()},
                {typeof (OAuthWebViewSignInViewModel), () => oAuthWebViewSignInViewModelFactory.Value.Create()},
                {typeof (ElronexLoginViewModel), () => elronexLoginViewModelFactory.Value.Create()},
                {typeof (IElronexResetPasswordViewModel), () => iElronexResetPasswordViewModelFactory.Value.Create()},
                {typeof (ElronexResetPasswordViewModel), () => elronexResetPasswordViewModelFactory.Value.Create()},
                {typeof(SolsatoAuthenticationViewModel), () => solsatoAuthenticationViewModelFactory.Value.Create()},
                {typeof (IChartDrawingsSetUpSwitcherViewModel), () => iChartDrawingsSetUpSwitcherViewModelFactory.Value.Create()},
                {typeof (IDrawingLevelsListViewModel), () => iDrawingLevelsListViewModelFactory.Value.Create()},
                {typeof (HtmlViewerViewModel), () => htmlViewerViewModelFactory.Value.Create()},
                {typeof (IEditWatchlistViewModel), () => iEditWatchlistViewModelFactory.Value.Create()},
                {typeof (EditWatchlistViewModel), () => editWatchlistViewModelFactory.Value.Create()},
                {typeof (ITradeAppViewModel), () => iTradeAppViewModelFactory.Value.Create()},
                {typeof (TradeAppViewModel), () => tradeAppViewModelFactory.Value.Create()},
                {typeof (ISymbolOverviewViewModel), () => iSymbolOverviewViewModelFactory.Value.Create()},
                {typeof (SymbolOverviewViewModel), () => symbolOverviewViewModelFactory.Value.Create()},
                {typeof (IChartPriceAlertsViewModel), () => iChartPriceAlertsViewModelFactory.Value.Create()},
                {typeof (ChartPriceAlertsViewModel), () => chartPriceAlertsViewModelFactory.Value.Create()},
                {typeof (ICreateNewAlertViewModel), () => iCreateNewAlertViewModelFactory.Value.Create()},
                {typeof (CreateNewAlertViewModel), () => createNewAlertViewModelFactory.Value.Create()},
                {typeof (ModifyPositionTabbedViewModel), () => modifyPositionTabbedViewModelFactory.Value.Create()},
                {typeof (IModifyPendingOrderViewModel), () => iModifyPendingOrderViewModelFactory.Value.Create()},
                {typeof (ModifyPendingOrderViewModel), () => modifyPendingOrderViewModelFactory.Value.Create()},
                {typeof (ICreateOrderViewModel), () => iCreateOrderViewModelFactory.Value.Create()},
                {typeof (CreateOrderViewModel), () => createOrderViewModelFactory.Value.Create()},
                {typeof (INewsTimelineViewModel), () => iNewsTimelineViewModelFactory.Value.Create()},
                {typeof (NewsTimelineViewModel), () => newsTimelineViewModelFactory.Value.Create()},
                {typeof (INewsDetailsViewModel), () => iNewsDetailsViewModelFactory.Value.Create()},
                {typeof (NewsDetailsViewModel), () => newsDetailsViewModelFactory.Value.Create()},
                {typeof (IMarketDepthPageViewModel), () => iMarketDepthPageViewModelFactory.Value.Create()},
                {typeof (MarketDepthPageViewModel), () => marketDepthPageViewModelFactory.Value.Create()},
                {typeof (IHistoryFilterViewModel), () => iHistoryFilterViewModelFactory.Value.Create()},
                {typeof (HistoryFilterViewModel), () => historyFilterViewModelFactory.Value.Create()},
                {typeof (IDealDetailsViewModel), () => iDealDetailsViewModelFactory.Value.Create()},
                {typeof (DealDetailsViewModel), () => dealDetailsViewModelFactory.Value.Create()},
                {typeof (IFindAndAddSymbolTreeViewModel), () => iFindAndAddSymbolTreeViewModelFactory.Value.Create()},
                {typeof (FindAndAddSymbolTreeViewModel), () => findAndAddSymbolTreeViewModelFactory.Value.Create()},
                {typeof (IFundsManagementViewModel), () => iFundsManagementViewModelFactory.Value.Create()},
                {typeof (FundsManagementViewModel), () => fundsManagementViewModelFactory.Value.Create()},
                {typeof (ElronexQuickDepositViewModel), () => elronexQuickDepositViewModelFactory.Value.Create()},
                {typeof (IElronexQuickDepositViewModel), () => iElronexQuickDepositViewModelFactory.Value.Create()},
                {typeof (CopyAppViewModel), () => copyAppViewModelFactory.Value.Create()},
                {
                    typeof (IBecomeStrategyProviderPageViewModel),
                    () => iBecomeStrategyProviderPageViewModelFactory.Value.Create()
                },
                {
                    typeof (BecomeStrategyProviderPageViewModel),
                    () => becomeStrategyProviderPageViewModelFactory.Value.Create()
                },
                {typeof(StrategyProvidersFilterViewModel), () => strategyProvidersFilterViewModelFactory.Value.Create()},
                {
                    typeof (IStrategyProviderDetailsTabbedViewModel),
                    () => iStrategyProviderDetailsTabbedViewModelFactory.Value.Create()
                },
                {
                    typeof (StrategyProviderDetailsTabbedViewModel),
                    () => strategyProviderDetailsTabbedViewModelFactory.Value.Create()
                },
                {typeof (CIdPositionDetailsPageViewModel), () => cIdPositionDetailsPageViewModelFactory.Value.Create()},
                {typeof (CopyHelpViewModel), () => copyHelpViewModelFactory.Value.Create()},
                {typeof (CopyDealDetailsPageViewModel), () => copyDealDetailsPageViewModelFactory.Value.Create()},
                {typeof (IStopCopyingViewModel), () => iStopCopyingViewModelFactory.Value.Create()},
                {typeof (StopCopyingViewModel), () => stopCopyingViewModelFactory.Value.Create()},
                {typeof (IStartCopyingViewModel), () => iStartCopyingViewModelFactory.Value.Create()},
                {typeof (StartCopyingViewModel), () => startCopyingViewModelFactory.Value.Create()},
                {typeof (SetEquityStopLossViewModel), () => setEquityStopLossViewModelFactory.Value.Create()},
                {typeof (IRestartCopyingViewModel), () => iRestartCopyingViewModelFactory.Value.Create()},
                {typeof (RestartCopyingViewModel), () => restartCopyingViewModelFactory.Value.Create()},
                {typeof (IRemoveFundsViewModel), () => iRemoveFundsViewModelFactory.Value.Create()},
                {typeof (RemoveFundsViewModel), () => removeFundsViewModelFactory.Value.Create()},
                {typeof (EmailStatementsViewModel), () => emailStatementsViewModelFactory.Value.Create()},
                {typeof (IFollowerDetailsViewModel), () => iFollowerDetailsViewModelFactory.Value.Create()},
                {typeof (FollowerDetailsViewModel), () => followerDetailsViewModelFactory.Value.Create()},
                {typeof (IAddFundsViewModel), () => iAddFundsViewModelFactory.Value.Create()},
                {typeof (AddFundsViewModel), () => addFundsViewModelFactory.Value.Create()},
                {typeof (IChatAppViewModel), () => iChatAppViewModelFactory.Value.Create()},
                {typeof (ChatAppViewModel), () => chatAppViewModelFactory.Value.Create()},
                {typeof (BlotterAppViewModel), () => blotterAppViewModelFactory.Value.Create()},
                {typeof (CreateOrderHtmlViewModel), () => createOrderHtmlViewModelFactory.Value.Create()},
                {typeof (ShowAffectedSymbolsHtmlViewModel), () => showAffectedSymbolsHtmlViewModelFactory.Value.Create()},
                {typeof (FilterEventsViewModel), () => filterEventsViewModelFactory.Value.Create()},
                {typeof (ViewModels.Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel), () => autochartistSymbolAliasesViewModelFactory.Value.Create()},
                {typeof (ViewModels.Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel), () => tradingCentralSymbolAliasesViewModelFactory.Value.Create()},
                {typeof (BrokerMessagesViewModel), () => brokerMessagesViewModelFactory.Value.Create()},
                {typeof (IAutomateAppViewModel), () => iAutomateAppViewModelFactory.Value.Create()},
                {typeof (AutomateAppViewModel), () => automateAppViewModelFactory.Value.Create()},
                {typeof (ManageProfileViewModel), () => manageAccountsViewModelFactory.Value.Create()},
                {typeof (IManageProfileViewModel), () => iManageAccountsViewModelFactory.Value.Create()},
                {typeof (TradingAccountsViewModel), () => tradingAccountsViewModelFactory.Value.Create()},
                {typeof (AppleHiddenEmailPageViewModel), () => appleHiddenEmailPageViewModelFactoryLazy.Value.Create()},
                {typeof (IInviteAppViewModel), () => iInviteAppViewModelFactory.Value.Create()},
                {typeof (InviteAppViewModel), () => inviteAppViewModelFactory.Value.Create()},
                {typeof (Apps.Invite.InviteLink.ISponsorProductsViewModel), () => iSponsorProductsViewModelFactory.Value.Create()},
                {typeof (SponsorProductsViewModel), () => sponsorProductsViewModelFactory.Value.Create()},
                {typeof (FollowUsViewModel), () => followUsViewModelFactory.Value.Create()},
                {typeof (IFollowUsViewModel), () => iFollowUsViewModelFactory.Value.Create()},
                {typeof (PlatformDeactivatedViewModel), () => platformDeactivatedViewModelFactory.Value.Create()},
                {typeof (DownloadChartsViewModel), () => downloadChartsViewModelFactory.Value.Create()},
                {typeof (IWhatsNewViewModel), () => whatsNewViewModelFactory.Value.Create()}
            };
        }

        /// <summary>
        /// Entry point for navigation. Example: for typeof(TradeAppViewModel) with the detector
        /// answering false, the map's lambda runs on the calling thread, reads
        /// tradeAppViewModelFactory.Value, and returns that factory's Create result. With the
        /// detector answering true, the same lambda runs inside ExecuteBlocking instead. In both
        /// branches, a Type missing from Map makes the dictionary indexer throw
        /// KeyNotFoundException. In the UI branch, that throw happens inside the marshalled
        /// delegate.
        /// </summary>
        public INavigatableViewModel Create(Type viewModelType)
        {
            // The check runs before the lookup. So when a factory's Lazy is first resolved, that
            // also happens on the thread this branch picks, not only the factory's Create call.
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModelType))
            {
                // Both the Lazy.Value read and the factory's Create run inside the marshalled
                // delegate. The caller only receives the finished instance.
                return ResolveInUIThread(viewModelType);
            }
            // The default path does no marshalling: lookup, Lazy resolution and construction all
            // happen on the calling thread.
            return Resolve(viewModelType);
        }

        /// <summary>
        /// Both paths share this method, so the lookup behaves the same on either thread. The
        /// dictionary indexer is used rather than TryGetValue, so an unregistered Type throws
        /// KeyNotFoundException instead of yielding null, and a null Type throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        private INavigatableViewModel Resolve(Type viewModelType)
        {
            // The indexer fetches the delegate and the trailing parentheses invoke it at once.
            // Each call runs the factory's Create again, and nothing is cached here apart from the
            // factory that each Lazy holds after its first Value read.
            return Map[viewModelType]();
        }

        /// <summary>
        /// The marshaller is given a void delegate. This method turns that into a call that returns
        /// a value by having the delegate write into a captured local.
        /// </summary>
        private INavigatableViewModel ResolveInUIThread(Type viewModelType)
        {
            // Starts as null and is assigned only inside the delegate. If the marshaller returns
            // without having run the delegate, the caller receives null rather than an exception.
            INavigatableViewModel instance = null;
            // The lambda closes over both instance and viewModelType, and the Resolve result is
            // stored in the captured local. If Resolve throws inside the delegate, no assignment
            // happens, and what reaches the caller depends on how the marshaller treats the
            // exception.
            _blockingUIThreadMarshaller.ExecuteBlocking(() => { instance = Resolve(viewModelType); });
            // Read only after ExecuteBlocking has returned, so it holds whatever the delegate
            // stored by then.
            return instance;
        }
    }
}
