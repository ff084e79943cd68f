/*
 * Builds the Android set of view-model creators from one lazily resolved factory per view model.
 * Most of these factories go straight to the shared ViewModelFactory base constructor, together
 * with the UI-thread marshaller and the thread-zone detector. The nine factories that the base
 * call does not take are registered here instead. Each goes into the inherited Map under a type
 * key, wrapped in a lambda that reads the Lazy's Value and calls Create. None of those nine
 * factories is built while the constructor runs. Each is built the first time its lambda runs, so
 * the cost of creating a factory is paid only when that view model is actually requested.
 */
using System;
using Core.Container;
using Core.Tools.Threading;
using Mobile.ViewModels.AgreementConfirm;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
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
using Mobile.Droid.ViewModels.Chart;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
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
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.ViewModels.TestTools.UiTweakTools;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.TestTools.Charts;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Instrumentation.ThreadZone;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.AppleHiddenEmailPage;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.FollowUs;
using Mobile.ViewModels.WhatsNew;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Android-specific view-model factory. It declares no fields, properties or methods of its
    /// own. Its whole effect is the extra Map entries its constructor writes on top of whatever the
    /// base class sets up. Because the class is sealed, it is the last layer of this hierarchy. Any
    /// further Android-only view model therefore has to be wired into this constructor rather than
    /// added by deriving from it. Lookups for the nine types registered below depend on this class,
    /// not the plain base, being the instance that is created.
    /// </summary>
    public sealed class DroidViewModelFactory : ViewModelFactory
    {
        /// <summary>
        /// Every view-model factory arrives wrapped in Lazy, so accepting them all here builds none
        /// of them. The base call is positional, so its argument order follows the base
        /// constructor's parameter list, not the order declared here. For example, the Apple
        /// hidden-email factory is passed before the invite factories, and the platform-deactivated
        /// factory is passed near the end. When adding a view model, add the parameter here and
        /// then either forward it to the base or register it in the body. In the shown code, each
        /// parameter takes exactly one of those two routes.
        /// </summary>
        public DroidViewModelFactory(
            IBlockingUIThreadMarshaller blockingUIThreadMarshaller,
            IUIThreadZoneDetector uiThreadZoneDetector,
            Lazy<IFactory<ITestToolsViewModel>> iTestToolsViewModelFactory,
            Lazy<IFactory<StartupPerformanceTestToolViewModel>> startupPerformanceTestToolViewModelFactory,
            Lazy<IFactory<MemoryTrafficReportTestToolViewModel>> memoryTrafficReportTestToolViewModelFactory,
            Lazy<IFactory<AffectedSymbolListViewModel>> affectedSymbolListViewModelFactory,
            Lazy<IFactory<ISettingsViewModel>> iSettingsViewModelFactory,
            Lazy<IFactory<SettingsViewModel>> settingsViewModelFactory,
            Lazy<IFactory<ISimpleShareViewModel>> iSimpleShareViewModelFactory,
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
            Lazy<IFactory<Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel>> htmlViewerViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel>> iEditWatchlistViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel>> editWatchlistViewModelFactory,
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
            // Factory for BlotterApp:
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel>> blotterAppViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.CreateOrderHtmlViewModel>> createOrderHtmlViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.ShowAffectedSymbolsHtmlViewModel>> showAffectedSymbolsHtmlViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Filter.FilterEventsViewModel>> filterEventsViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel>> autochartistSymbolAliasesViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel>> tradingCentralSymbolAliasesViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages.BrokerMessagesViewModel>> brokerMessagesViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Automate.IAutomateAppViewModel>> iAutomateAppViewModelFactory,
            Lazy<IFactory<AutomateAppViewModel>> automateAppViewModelFactory,
            Lazy<IFactory<ManageProfileViewModel>> manageAccountsViewModelFactory,
            Lazy<IFactory<IManageProfileViewModel>> iManageAccountsViewModelFactory,
            Lazy<IFactory<TradingAccountsViewModel>> tradingAccountsViewModelFactory,
            // Factory for Start Copying Warning:
            Lazy<IFactory<Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningPageViewModel>> iStartCopyingWarningPageViewModel,
            Lazy<IFactory<Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel>> startCopyingWarningPageViewModel,
            // Factory for Invite:
            Lazy<IFactory<Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppViewModel>> iInviteAppViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel>> inviteAppViewModelFactory,
            Lazy<IFactory<ISponsorProductsViewModel>> iSponsorProductsViewModelFactory,
            Lazy<IFactory<SponsorProductsViewModel>> sponsorProductsViewModelFactory,
            Lazy<IFactory<PlatformDeactivatedViewModel>> platformDeactivatedViewModelFactory,
            Lazy<IFactory<IEulaViewModel>> iEulaViewModelFactory,
            Lazy<IFactory<DroidChatAttachmentSourcePickerViewModel>> droidChatAttachmentSourcePickerViewModelFactory,
            Lazy<IFactory<IDroidChatAttachmentSourcePickerViewModel>> iDroidChatAttachmentSourcePickerViewModelFactory,
            Lazy<IFactory<SortStrategyProvidersDialogFragmentViewModel>> sortStrategyProvidersDialogFragmentViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogViewModel>> createFirstAccountInBrowserDialogViewModelFactory,
            Lazy<IFactory<ChartTutorialDialogFragmentViewModel>> chartTutorialDialogFragmentViewModelFactory,
            Lazy<IFactory<ReproduceIssuesViewModel>> allFlagsViewModelFactory,
            Lazy<IFactory<UiTweakToolsViewModel>> uiTweakToolViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.AppleHiddenEmailPage.AppleHiddenEmailPageViewModel>> appleHiddenEmailPageViewModelFactoryLazy,
            Lazy<IFactory<Mobile.ViewModels.FollowUs.FollowUsViewModel>> followUsViewModelFactory,
            Lazy<IFactory<Mobile.ViewModels.FollowUs.IFollowUsViewModel>> iFollowUsViewModelFactory,
            Lazy<IFactory<ContactFormViewModel>> contactFormViewModelFactory,
            Lazy<IFactory<DownloadChartsViewModel>> downloadChartsViewModelFactory,
            Lazy<IFactory<IWhatsNewViewModel>> whatsNewViewModelFactory)
            : base(blockingUIThreadMarshaller, uiThreadZoneDetector, iTestToolsViewModelFactory,
                startupPerformanceTestToolViewModelFactory, memoryTrafficReportTestToolViewModelFactory,
                affectedSymbolListViewModelFactory, iSettingsViewModelFactory, settingsViewModelFactory,
                iSimpleShareViewModelFactory, simpleShareViewModelFactory, partnerCenterViewModelFactory,
                iReferTabViewModelFactory, referTabViewModelFactory, iMaintenanceModeViewModelFactory,
                maintenanceModeViewModelFactory, iActivateAccountViewModelFactory, activateAccountViewModelFactory,
                iSelectLanguageDialogViewModelFactory, iForgotPasswordDialogViewModelFactory,
                iStandardColorPickerPageViewModelFactory, iCustomColorPickerPageViewModelFactory,
                iCreateCrossBrokerAccountViewModelFactory, createLiveAccountViewModelFactory,
                iElronexCreateAccountViewModelFactory, elronexCreateAccountViewModelFactory,
                createDemoAccountViewModelFactory, cIdCreateAccountViewModelFactory, cIdLoginViewModelFactory,
                oAuthWebViewSignInViewModelFactory, elronexLoginViewModelFactory, iElronexResetPasswordViewModelFactory,
                elronexResetPasswordViewModelFactory, solsatoAuthenticationViewModelFactory,
                iChartDrawingsSetUpSwitcherViewModelFactory, iDrawingLevelsListViewModelFactory,
                htmlViewerViewModelFactory,
                iEditWatchlistViewModelFactory, editWatchlistViewModelFactory, iTradeAppViewModelFactory,
                tradeAppViewModelFactory, iSymbolOverviewViewModelFactory, symbolOverviewViewModelFactory,
                iChartPriceAlertsViewModelFactory, chartPriceAlertsViewModelFactory, iCreateNewAlertViewModelFactory,
                createNewAlertViewModelFactory, modifyPositionTabbedViewModelFactory,
                iModifyPendingOrderViewModelFactory, modifyPendingOrderViewModelFactory, iCreateOrderViewModelFactory,
                createOrderViewModelFactory, iNewsTimelineViewModelFactory, newsTimelineViewModelFactory,
                iNewsDetailsViewModelFactory, newsDetailsViewModelFactory, iMarketDepthPageViewModelFactory,
                marketDepthPageViewModelFactory, iHistoryFilterViewModelFactory, historyFilterViewModelFactory,
                iDealDetailsViewModelFactory, dealDetailsViewModelFactory, iFindAndAddSymbolTreeViewModelFactory,
                findAndAddSymbolTreeViewModelFactory, iFundsManagementViewModelFactory, fundsManagementViewModelFactory,
                elronexQuickDepositViewModelFactory, iElronexQuickDepositViewModelFactory, copyAppViewModelFactory,
                iBecomeStrategyProviderPageViewModelFactory, becomeStrategyProviderPageViewModelFactory, strategyProvidersFilterViewModelFactory,
                iStrategyProviderDetailsTabbedViewModelFactory, strategyProviderDetailsTabbedViewModelFactory,
                cIdPositionDetailsPageViewModelFactory, copyHelpViewModelFactory, copyDealDetailsPageViewModelFactory,
                iStopCopyingViewModelFactory, stopCopyingViewModelFactory, iStartCopyingViewModelFactory,
                startCopyingViewModelFactory, setEquityStopLossViewModelFactory, iRestartCopyingViewModelFactory,
                restartCopyingViewModelFactory, iRemoveFundsViewModelFactory, removeFundsViewModelFactory,
                emailStatementsViewModelFactory, iFollowerDetailsViewModelFactory, followerDetailsViewModelFactory,
                iAddFundsViewModelFactory, addFundsViewModelFactory, iChatAppViewModelFactory, chatAppViewModelFactory,
                blotterAppViewModelFactory, createOrderHtmlViewModelFactory, showAffectedSymbolsHtmlViewModelFactory, filterEventsViewModelFactory,
                autochartistSymbolAliasesViewModelFactory, tradingCentralSymbolAliasesViewModelFactory,
                brokerMessagesViewModelFactory, iAutomateAppViewModelFactory, automateAppViewModelFactory,
                manageAccountsViewModelFactory, iManageAccountsViewModelFactory, tradingAccountsViewModelFactory,
                iStartCopyingWarningPageViewModel, startCopyingWarningPageViewModel, appleHiddenEmailPageViewModelFactoryLazy,
                iInviteAppViewModelFactory, inviteAppViewModelFactory, iSponsorProductsViewModelFactory, sponsorProductsViewModelFactory,
                followUsViewModelFactory, iFollowUsViewModelFactory, platformDeactivatedViewModelFactory, downloadChartsViewModelFactory,
                whatsNewViewModelFactory)
        {
            // The base constructor runs to completion before this line, so Map must already be
            // non-null here or this first Add fails. Each lambda captures its Lazy parameter
            // rather than a built factory. Trace for this entry: the first time it is invoked,
            // iEulaViewModelFactory.Value builds the IFactory and then Create runs. A second
            // invocation reuses the cached factory from Value and only calls Create again. Create
            // is called on every invocation, so whether callers share an instance depends on that
            // factory, not on this map.
            Map.Add(typeof(IEulaViewModel), () => { return iEulaViewModelFactory.Value.Create(); });
            // The concrete picker class and its interface (next line) are separate keys backed by
            // two separate factory parameters. A lookup by the class and a lookup by the interface
            // therefore each go through their own IFactory. Changing how one of them is built does
            // not change the other.
            Map.Add(typeof(DroidChatAttachmentSourcePickerViewModel), () => { return droidChatAttachmentSourcePickerViewModelFactory.Value.Create(); });
            // This Lazy is independent of the one above. Requesting the interface builds only this
            // factory and leaves the concrete-class factory unbuilt until its own key is used.
            Map.Add(typeof(IDroidChatAttachmentSourcePickerViewModel), () => { return iDroidChatAttachmentSourcePickerViewModelFactory.Value.Create(); });
            // This factory is not passed to the base constructor. In the shown code, this line is
            // the only place that connects it to a Map key. Removing the line leaves the parameter
            // injected but unreachable through Map.
            Map.Add(typeof(SortStrategyProvidersDialogFragmentViewModel), () => { return sortStrategyProvidersDialogFragmentViewModelFactory.Value.Create(); });
            // Both the key and the factory's generic argument are the interface, written with its
            // full namespace. The lambda therefore yields whatever implementation this factory
            // creates. To reach this entry, a caller has to ask for the interface type rather than
            // a concrete class.
            Map.Add(typeof(Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogViewModel), () => { return createFirstAccountInBrowserDialogViewModelFactory.Value.Create(); });
            // The chart tutorial dialog model is registered under its concrete type, and the
            // factory parameter has that same concrete type. The key and the created object match
            // exactly, with no interface in between.
            Map.Add(typeof(ChartTutorialDialogFragmentViewModel), () => { return chartTutorialDialogFragmentViewModelFactory.Value.Create(); });
            // The ReproduceIssuesViewModel key is served by the parameter named
            // allFlagsViewModelFactory. That parameter's declared type is IFactory of
            // ReproduceIssuesViewModel, so the key and the created type agree even though the
            // parameter name differs.
            Map.Add(typeof(ReproduceIssuesViewModel), () => { return allFlagsViewModelFactory.Value.Create(); });
            // This key is the same type that DroidShowUITweakToolsCommand passes to the navigation
            // service. Both places refer to the type itself rather than to a string, so renaming
            // or moving UiTweakToolsViewModel updates both sides together.
            Map.Add(typeof(UiTweakToolsViewModel), () => { return uiTweakToolViewModelFactory.Value.Create(); });
            // This is the ninth body registration. With it, every constructor parameter that is
            // not forwarded to the base is registered, and no parameter that is forwarded is
            // registered again here.
            Map.Add(typeof(ContactFormViewModel), () => { return contactFormViewModelFactory.Value.Create(); });
        }
    }
}
