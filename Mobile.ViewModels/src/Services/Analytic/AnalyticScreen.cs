/*
 * Holds analytic screen names as string constants so that every caller shares one spelling. Most
 * values come from nameof, so each equals its own identifier, and a rename refactoring changes the
 * reported text along with the field. Two constants use string literals that differ from their
 * field names. One constant takes nameof through the alias declared here, and no other line uses
 * that alias. Because the values are const, they are compiled into each referencing site, so a
 * changed value only reaches code that is rebuilt against this class.
 */
using WhatToDoWhenTargetHit = Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Declared static and holding only public const strings, so it can't be instantiated, and
    /// every member is usable where a compile-time constant is required, such as attribute
    /// arguments or switch cases.
    /// </summary>
    public static class AnalyticScreen
    {
        /// <summary>
        /// Worked example: nameof(HistoryFilter) compiles to the text "HistoryFilter", so the value
        /// matches the field name unless a literal is used instead.
        /// </summary>
        public const string HistoryFilter = nameof(HistoryFilter);
        public const string FindAndAddSymbols = nameof(FindAndAddSymbols);
        public const string ShowFavoriteChartFramePeriodsDialog = nameof(ShowFavoriteChartFramePeriodsDialog);
        public const string Watchlist = nameof(Watchlist);
        /// <summary>
        /// Field order has no effect on any value, unlike enum members, so inserting or regrouping
        /// constants changes nothing that callers receive.
        /// </summary>
        public const string Menu = nameof(Menu);
        public const string Eula = nameof(Eula);
        public const string SymbolOverview = nameof(SymbolOverview);
        public const string FullScreenChart = nameof(FullScreenChart);
        public const string IndicatorList = nameof(IndicatorList);
        public const string Orders = nameof(Orders);
        public const string History = nameof(History);
        public const string Positions = nameof(Positions);
        public const string ClosePositions = nameof(ClosePositions);
        public const string Transactions = nameof(Transactions);
        public const string OpenDemoAccount = nameof(OpenDemoAccount);
        public const string OpenFeaturedBrokerLiveAccount = nameof(OpenFeaturedBrokerLiveAccount);
        public const string PriceAlerts = nameof(PriceAlerts);
        public const string SetAlert = nameof(SetAlert);
        public const string LiveChat = nameof(LiveChat);
        /// <summary>
        /// Market, pending stop and pending limit order screens each have their own constant, so
        /// the order type is part of the reported name.
        /// </summary>
        public const string NewMarketOrder = nameof(NewMarketOrder);
        public const string NewPendingStopOrder = nameof(NewPendingStopOrder);
        public const string NewPendingLimitOrder = nameof(NewPendingLimitOrder);
        /// <summary>
        /// ModifyPosition and its Protect and Details variants are three distinct names, so each
        /// modify view reports separately.
        /// </summary>
        public const string ModifyPosition = nameof(ModifyPosition);
        public const string ModifyPositionProtect = nameof(ModifyPositionProtect);
        public const string ModifyPositionDetails = nameof(ModifyPositionDetails);
        public const string MaintenanceMode = nameof(MaintenanceMode);
        public const string PlatformDeactivated = nameof(PlatformDeactivated);
        /// <summary>
        /// Uses a literal instead of nameof: the field is MarketDepth but the value is
        /// "StandardMarketDepth", so renaming this field leaves the value unchanged, and searching
        /// for the field name won't find the text.
        /// </summary>
        public const string MarketDepth = "StandardMarketDepth";
        public const string GeneralSettings = nameof(GeneralSettings);
        public const string AlertsSettings = nameof(AlertsSettings);
        public const string AssetsSettings = nameof(AssetsSettings);
        /// <summary>
        /// The five period selector constants follow one naming pattern, so each selector kind
        /// reports its own name instead of a shared one.
        /// </summary>
        public const string PeriodSelectorRange = nameof(PeriodSelectorRange);
        public const string PeriodSelectorRenko = nameof(PeriodSelectorRenko);
        public const string PeriodSelectorTick = nameof(PeriodSelectorTick);
        public const string PeriodSelectorStandard = nameof(PeriodSelectorStandard);
        public const string PeriodSelectorHeikinAshi = nameof(PeriodSelectorHeikinAshi);
        public const string ContactForm = nameof(ContactForm);
        public const string ManageAccounts = nameof(ManageAccounts);
        public const string DealDetails = nameof(DealDetails);
        public const string CopyPositionDetails = nameof(CopyPositionDetails);
        public const string CopyDealDetails = nameof(CopyDealDetails);
        public const string ChartOptionList = nameof(ChartOptionList);
        public const string EditWatchList = nameof(EditWatchList);
        public const string EmailStatements = nameof(EmailStatements);
        public const string ModifyPendingOrder = nameof(ModifyPendingOrder);
        /// <summary>
        /// Login, ElronexLogin, SolsatoLogin and OAuthLogin are distinct values, so each login
        /// screen reports its own name.
        /// </summary>
        public const string Login = nameof(Login);
        public const string ElronexLogin = nameof(ElronexLogin);
        public const string ElronexResetPassword = nameof(ElronexResetPassword);
        public const string SignUp = nameof(SignUp);
        public const string ElronexCreateAccount = nameof(ElronexCreateAccount);
        public const string QuickTradeSettings = nameof(QuickTradeSettings);
        public const string QuickDeposit = nameof(QuickDeposit);
        public const string FindAndAddIndicator = nameof(FindAndAddIndicator);
        public const string EmbeddedDeposit = nameof(EmbeddedDeposit);
        public const string EmbeddedWithdrawal = nameof(EmbeddedWithdrawal);
        public const string Copying = nameof(Copying);
        /// <summary>
        /// The second literal: the field is FilteredStrategyProviders while the value is
        /// "StrategyProviders", a string that no other constant in this class holds.
        /// </summary>
        public const string FilteredStrategyProviders = "StrategyProviders";
        public const string FavoriteStrategyProviders = nameof(FavoriteStrategyProviders);
        public const string StrategyProvidersFilter = nameof(StrategyProvidersFilter);
        public const string StrategyProviderOverview = nameof(StrategyProviderOverview);
        public const string StrategyProviderDescription = nameof(StrategyProviderDescription);
        public const string CopyPositions = nameof(CopyPositions);
        public const string StrategyProviderHistory = nameof(StrategyProviderHistory);
        public const string FollowerPerformance = nameof(FollowerPerformance);
        public const string BecomeStrategyProvider = nameof(BecomeStrategyProvider);
        public const string StartCopying = nameof(StartCopying);
        public const string StopCopying = nameof(StopCopying);
        public const string AddFunds = nameof(AddFunds);
        public const string RemoveFunds = nameof(RemoveFunds);
        public const string RestartCopying = nameof(RestartCopying);
        public const string PartnerHistory = nameof(PartnerHistory);
        public const string SetEquityStopLoss = nameof(SetEquityStopLoss);
        public const string Browser = nameof(Browser);
        public const string NewsTimeline = nameof(NewsTimeline);
        public const string NewsDetails = nameof(NewsDetails);
        /// <summary>
        /// Test tool screens are named the same way as user screens, and nothing in this class sets
        /// them apart.
        /// </summary>
        public const string ReproduceIssuesTestTool = nameof(ReproduceIssuesTestTool);
        public const string UiTweakTestTool = nameof(UiTweakTestTool);
        public const string EditNotification = nameof(EditNotification);
        public const string EditDailyAccountStatusNotification = nameof(EditDailyAccountStatusNotification);
        public const string EditEmailStatementSetting = nameof(EditEmailStatementSetting);
        public const string AutochartistDetails = nameof(AutochartistDetails);
        public const string EmptyInternetIndependentViewModel = nameof(EmptyInternetIndependentViewModel);
        public const string TargetDetails = nameof(TargetDetails);
        /// <summary>
        /// nameof on a qualified name yields only its last identifier, so the value is
        /// "TargetSettingsViewModel"; this line fails to compile if that type leaves the aliased
        /// namespace.
        /// </summary>
        public const string TargetSettingsViewModel = nameof(WhatToDoWhenTargetHit.TargetSettingsViewModel);
        public const string Bonuses = nameof(Bonuses);
        public const string SolsatoLogin = nameof(SolsatoLogin);
        public const string SolsatoSignUp = nameof(SolsatoSignUp);
        public const string CustomColorPicker = nameof(CustomColorPicker);
        public const string AffectedSymbols = nameof(AffectedSymbols);
        public const string PromptReview = nameof(PromptReview);
        public const string FilterEvents = nameof(FilterEvents);
        public const string BlotterApp = nameof(BlotterApp);
        public const string DepositTabViewModel = nameof(DepositTabViewModel);
        public const string AutochartistSymbolAliases = nameof(AutochartistSymbolAliases);
        public const string TradingCentralSymbolAliases = nameof(TradingCentralSymbolAliases);
        public const string SelectLanguageDialog = nameof(SelectLanguageDialog);
        public const string CopyHelp = nameof(CopyHelp);
        /// <summary>
        /// The modal and modeless confirmation dialogs get separate constants, so the two
        /// presentations report different names.
        /// </summary>
        public const string ModalConfirmationDialog = nameof(ModalConfirmationDialog);
        public const string ModelessConfirmationDialog = nameof(ModelessConfirmationDialog);
        public const string StrategyProvidersSortingDialog = nameof(StrategyProvidersSortingDialog);
        public const string TradingAccounts = nameof(TradingAccounts);
        public const string ForgotPassword = nameof(ForgotPassword);
        public const string CreateFirstAccount = nameof(CreateFirstAccount);
        public const string ChartTutorialDialog = nameof(ChartTutorialDialog);
        public const string ChartTutorialConfirmationDialog = nameof(ChartTutorialConfirmationDialog);
        public const string SelectFollowerDialog = nameof(SelectFollowerDialog);
        public const string BrokerNews = nameof(BrokerNews);
        public const string BrokerIsSuspendedDialog = nameof(BrokerIsSuspendedDialog);
        public const string ShareAccountDialog = nameof(ShareAccountDialog);
        public const string CreateCrossBrokerAccount = nameof(CreateCrossBrokerAccount);
        public const string BlotterBrokerMessages = nameof(BlotterBrokerMessages);
        public const string ChartDrawingSetUpSwitcherDialog = nameof(ChartDrawingSetUpSwitcherDialog);
        public const string DrawingLevelsList = nameof(DrawingLevelsList);
        public const string OAuthLogin = nameof(OAuthLogin);
        public const string StartCopyingWarning = nameof(StartCopyingWarning);
        public const string AutomateApp = nameof(AutomateApp);
        public const string AppleHiddenEmailWarning = nameof(AppleHiddenEmailWarning);
        public const string NotAllowedInLocationDialog = nameof(NotAllowedInLocationDialog);
        /// <summary>
        /// The invite screens for the app, link, settings, partner and invited traders each report
        /// their own name.
        /// </summary>
        public const string InviteApp = nameof(InviteApp);
        public const string FollowUs = nameof(FollowUs);
        public const string InviteLink = nameof(InviteLink);
        public const string InviteSettings = nameof(InviteSettings);
        public const string InvitePartner = nameof(InvitePartner);
        public const string InvitedTraders = nameof(InvitedTraders);
        public const string SponsorProducts = nameof(SponsorProducts);
        public const string Chart = nameof(Chart);
        /// <summary>
        /// The denied and disabled location dialogs are separate constants, so each case is
        /// reported under its own name.
        /// </summary>
        public const string DeniedLocationDialog = nameof(DeniedLocationDialog);
        public const string DisabledLocationDialog = nameof(DisabledLocationDialog);
        public const string WhatsNew = nameof(WhatsNew);
        public const string InternetDisconnectedErrorScreen = nameof(InternetDisconnectedErrorScreen);
        public const string BrokerSiteIsNotAvailableErrorScreen = nameof(BrokerSiteIsNotAvailableErrorScreen);
    }
}
