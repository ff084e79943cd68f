/*
 * Groups analytics string constants under nested static classes: event names in Events, property
 * keys in Properties, fixed property values in Values, plus separate sets for authentication
 * channels, alert types and integrations. The same text can appear in several groups, such as
 * "email" in Properties, AuthenticationChannels and AlertTypes, so a value alone does not show
 * which group it came from. Values are case-sensitive and not always the camelCase of the constant
 * name, so search by value when tracing. As const fields, C# copies each value into every
 * referencing assembly at compile time, so changing one means rebuilding those assemblies.
 */
using Mobile.Domain.Analytic;

namespace Mobile.Infrastructure.Analytic
{
    public static class AnalyticsConstants
    {
        /// <summary>
        /// Event names; most values are the constant name in camelCase, but several are shorter or
        /// reworded, e.g. KycScreenOpened is "kycOpened" and DepositScreenOpened is
        /// "depositOpened".
        /// </summary>
        public static class Events
        {
            public const string RegWindowOpened = "regWindowOpened";
            public const string SignUpClicked = "signUpClicked";
            /// <summary>
            /// Same value as EventNames.PellaRoCreated; change both together.
            /// </summary>
            public const string PellaroCreated = "pellaRoCreated";
            public const string WasAuthorized = "wasAuthorized";
            public const string LoggedIn = "loggedIn";
            public const string AccountWindowOpened = "accountWindowOpened";
            /// <summary>
            /// Same string as Properties.BlotterAccountCreated; one sits among event names, the
            /// other among property keys, so equal text does not make them interchangeable.
            /// </summary>
            public const string AccountCreated = "accountCreated";
            /// <summary>
            /// The only event value that begins with digits, and it does not follow the
            /// camelCase-of-the-name pattern.
            /// </summary>
            public const string FifteenSecondsInApp = "15SecInApp";
            public const string ConfirmEmailLinkRequested = "confirmEmailLinkRequested";
            /// <summary>
            /// This and the next three values equal the KycScreenOpened, KycStep1Filled,
            /// KycStep2Filled and KycScreenSubmitted values in EventNames, which uses the same
            /// constant names.
            /// </summary>
            public const string KycScreenOpened = "kycOpened";
            public const string KycStep1Filled = "kycStep1";
            public const string KycStep2Filled = "kycStep2";
            public const string KycScreenSubmitted = "kycSubmitted";
            /// <summary>
            /// KycDocsOpened has no counterpart in EventNames.
            /// </summary>
            public const string KycDocsOpened = "kycDocsOpened";
            public const string DepositScreenOpened = "depositOpened";
            /// <summary>
            /// Value is "logInOpened" with a capital I, unlike SignInClicked's "signInClicked";
            /// exact case matters in any comparison.
            /// </summary>
            public const string LoginOpened = "logInOpened";
            public const string SignInClicked = "signInClicked";
            public const string AccountSwitched = "accountSwitched";
            public const string WithdrawalOpened = "withdrawalOpened";
            public const string WithdrawalSent = "withdrawalSent";
            public const string OrderSubmitted = "orderSubmitted";
            public const string OrderAccepted = "orderAccepted";
            public const string ShareOpened = "shareOpened";
            public const string ShareLinkCopied = "shareLinkCopied";
            public const string SignOutClicked = "signOutClicked";
            public const string OpenedByPush = "openedByPush";
            public const string SwitchToLiveBadgeClicked = "switchToLiveBadgeClicked";

            public const string CreateWatchlistOpened = "createWatchlistOpened";
            public const string WatchlistCreated = "watchlistCreated";
            public const string WatchlistSymbolAdded = "watchlistSymbolAdded";
            public const string PriceAlertCreated = "priceAlertCreated";
            public const string PriceAlertRemoved = "priceAlertRemoved";

            /// <summary>
            /// There are two separate strings for modifying a position: this "modifyPositionOpened"
            /// and ModifyPositionTap's "modifyPositionTap" below.
            /// </summary>
            public const string ModifyPositionOpened = "modifyPositionOpened";
            public const string ProtectionAdded = "protectionAdded";
            public const string ToolApplied = "toolApplied";
            public const string ChartTypeChanged = "chartTypeChanged";
            public const string IndicatorAdded = "indicatorAdded";

            public const string ChatOpened = "chatOpened";
            public const string ChatMessageSent = "chatMessageSent";
            public const string PartnerRequestSent = "partnerRequestSent";
            public const string SparkChartsSettingsOpened = "sparkChartsSettingsOpened";

            public const string PromptReviewShown = "promptReviewShown";

            /// <summary>
            /// Generic tutorial events; chart tutorials use their own ChartTutorial names below,
            /// which have a skipped event but no shown, postponed or step-passed one.
            /// </summary>
            public const string TutorialShown = "tutorialShown";
            public const string TutorialPostponed = "tutorialPostponed";
            public const string TutorialStarted = "tutorialStarted";
            public const string TutorialStepPassed = "tutorialStepPassed";
            public const string TutorialFinished = "tutorialFinished";

            /// <summary>
            /// Tap events end their value in "Tap" rather than "Clicked", e.g. "openDealTap".
            /// </summary>
            public const string BlotterOpened = "blotterOpened";
            public const string GoToStrategyTap = "goToStrategyTap";
            public const string GoToInvestmentTap = "goToInvestmentTap";
            public const string RemoveFundsTap = "removeFundsTap";
            public const string ManageSessionsTap = "manageSessionsTap";
            public const string CalendarAffectedSymbolsTap = "calendarAffectedSymbolsTap";
            public const string ModifyPositionTap = "modifyPositionTap";
            public const string OpenDealTap = "openDealTap";
            public const string RepeatOrderTap = "repeatOrderTap";
            public const string BlotterFilterApplied = "blotterFilterApplied";

            public const string BlotterEventShown = "blotterEventShown";
            public const string BrokerMessageAffectedSymbolsTap = "brokerMessageAffectedSymbolsTap";

            public const string BecomeStrategyProviderOpened = "becomeStrategyProviderOpened";

            public const string StrategyPageOpened = "strategyPageOpened";
            public const string StartCopyingOpened = "startCopyingOpened";
            public const string StopCopyingOpened = "stopCopyingOpened";
            public const string CopyingStarted = "copyingStarted";
            public const string CopyingStopped = "copyingStopped";
            public const string CopyingRestarted = "copyingRestarted";
            public const string StrategiesFilterApplied = "strategiesFilterApplied";

            public const string InvestmentStrategyOpened = "investmentStrategyOpened";
            /// <summary>
            /// StrategyAddFunds and StrategyRemoveFunds differ from RemoveFundsTap above:
            /// "strategyRemoveFunds" versus "removeFundsTap".
            /// </summary>
            public const string StrategyAddFunds = "strategyAddFunds";
            public const string StrategyRemoveFunds = "strategyRemoveFunds";
            public const string StrategyEquityStopLossSet = "strategyEquityStopLossSet";
            public const string StrategyEquityStopLossRemoved = "strategyEquityStopLossRemoved";

            public const string ChartTutorialFinished = "chartTutorialFinished";
            public const string ChartTutorialStarted = "chartTutorialStarted";
            public const string ChartTutorialSkipped = "chartTutorialSkipped";

            /// <summary>
            /// These values carry a digit inside the name, as in "inviteLink1IsShared" and
            /// "qr1IsOpened".
            /// </summary>
            public const string InviteAppIsOpened = "inviteAppIsOpened";
            public const string InviteLink1IsShared = "inviteLink1IsShared";
            public const string Qr1IsOpened = "qr1IsOpened";
            public const string AppIsOpenedWithSignalLink = "appIsOpenedWithSignalLink";
        }

        /// <summary>
        /// Property keys; several equal the keys in CustomInAppEvents.EventKeys, e.g. UserId,
        /// Plant, BrokerName, SymbolName, Volume and OrderType share their values.
        /// </summary>
        public static class Properties
        {
            public const string UserId = "userId";
            public const string Email = "email";
            /// <summary>
            /// FirstName, LastName, AndroidDevices and IosDevices are the only keys whose values
            /// begin with "$"; the sign is part of the string.
            /// </summary>
            public const string FirstName = "$first_name";
            public const string LastName = "$last_name";
            public const string Channel = "channel";
            public const string FirstOpen = "firstOpen";
            public const string Product = "product";
            public const string Device = "device";
            public const string AndroidDevices = "$android_devices";
            public const string IosDevices = "$ios_devices";
            public const string CampaignSource = "campaignSource";
            public const string CampaignMedium = "campaignMedium";
            public const string CampaignName = "campaignName";
            public const string CampaignTerm = "campaignTerm";
            public const string CampaignGclid = "campaignGclid";
            public const string Plant = "plant";
            public const string BrokerName = "brokerName";
            public const string Account = "account";
            public const string Environment = "environment";
            public const string SymbolName = "symbolName";
            public const string TimeFrame = "timeFrame";
            public const string ChartType = "chartType";
            public const string PreviousChartType = "previousChartType";
            public const string Type = "type";
            public const string Volume = "volume";
            public const string OrderType = "orderType";
            public const string AppVersion = "appVersion";
            /// <summary>
            /// "OS" here and "ROI" for Roi are uppercase values, unlike the camelCase keys around
            /// them.
            /// </summary>
            public const string OS = "OS";
            public const string Created = "created";
            public const string AnonymousId = "anonymousId";
            public const string Method = "method";
            public const string Count = "count";
            /// <summary>
            /// OrderMethod ("orderMethod") and OrderType ("orderType") are separate keys.
            /// </summary>
            public const string OrderMethod = "orderMethod";
            public const string Theme = "theme";
            public const string Direction = "direction";
            /// <summary>
            /// Direction ("direction") and PositionDirection ("positionDirection") are separate
            /// keys.
            /// </summary>
            public const string PositionDirection = "positionDirection";
            public const string ClosingOrder = "closingOrder";
            public const string HasStopLoss = "hasStopLoss";
            public const string HasTakeProfit = "hasTakeProfit";
            public const string Asset = "asset";
            public const string AssetClass = "assetClass";
            public const string Amount = "amount";
            /// <summary>
            /// AmountUSD keeps "USD" uppercase in its value; Amount is the separate key "amount".
            /// </summary>
            public const string AmountUSD = "amountUSD";
            public const string RegistrationDate = "registrationDate";
            public const string Indicator = "indicator";
            /// <summary>
            /// EventType ("eventType") is distinct from Type ("type") above.
            /// </summary>
            public const string EventType = "eventType";
            public const string Tool = "tool";
            public const string TimePeriod = "timePeriod";
            public const string MobileInputShown = "mobileInputShown";
            public const string Step = "step";
            public const string Progress = "progress";
            public const string TradeResult = "tradeResult";
            public const string TotalStepsInFlow = "totalStepsInFlow";
            public const string KycStatus = "kycStatus";
            public const string LiveAccount = "liveAccount";

            public const string ProviderId = "providerId";
            public const string Roi = "ROI";
            public const string Leverage = "leverage";
            public const string Since = "since";
            public const string Currency = "currency";

            /// <summary>
            /// StrategyEnvironment is a separate key from Environment ("environment").
            /// </summary>
            public const string StrategyEnvironment = "strategyEnvironment";
            public const string Equity = "equity";
            public const string StrategiesFilterAccountType = "strategiesFilterAccountType";
            /// <summary>
            /// Value ends in uppercase "ROI", matching Roi's casing rather than the constant
            /// name's.
            /// </summary>
            public const string StrategiesFilterRoi = "strategiesFilterROI";
            public const string StrategiesFilterTime = "strategiesFilterTime";
            public const string StrategiesFilterCopiers = "strategiesFilterCopiers";
            public const string StrategiesFilterCopyingCapital = "strategiesFilterCopyingCapital";
            public const string StrategiesFilterVolumeFee = "strategiesFilterVolumeFee";
            public const string StrategiesFilterManagementFee = "strategiesFilterManagementFee";
            public const string StrategiesFilterPerformanceFee = "strategiesFilterPerformanceFee";
            public const string StrategiesFilterAge = "strategiesFilterAge";
            public const string StrategyDeleted = "strategyDeleted";
            public const string AddedAmount = "addedAmount";
            public const string RemovedAmount = "removedAmount";
            public const string EquityStopLossValue = "equityStopLossValue";
            public const string Profit = "profit";

            public const string ReviewOpened = "reviewOpened";

            /// <summary>
            /// Apart from BlotterEventId and BlotterEvent, each Blotter value drops the "blotter"
            /// prefix, e.g. BlotterDeposit is "deposit" and BlotterLogin is "login".
            /// </summary>
            public const string BlotterEventId = "blotterEventId";
            public const string BlotterEvent = "blotterEvent";
            public const string BlotterMarketAnalysis = "marketAnalysis";
            public const string BlotterCalendar = "calendar";
            public const string BlotterAutochartist = "autochartist";
            public const string BlotterTradingCentral = "tradingCentral";
            public const string BlotterFinancialNews = "financialNews";
            public const string BlotterCryptoNews = "cryptoNews";
            public const string BlotterAllTradingAccounts = "allTradingAccounts";
            public const string BlotterTradingEvents = "tradingEvents";
            public const string BlotterMarketOrderFilled = "marketOrderFilled";
            public const string BlotterPendingOrderFilled = "pendingOrderFilled";
            public const string BlotterPositionModified = "positionModified";
            public const string BlotterPositionClosed = "positionClosed";
            public const string BlotterPendingOrderRejected = "pendingOrderRejected";
            public const string BlotterTransactions = "transactions";
            public const string BlotterDeposit = "deposit";
            public const string BlotterWithdrawal = "withdrawal";
            public const string BlotterCopyEvents = "copyEvents";
            public const string BlotterInvestorAlerts = "investorAlerts";
            public const string BlotterProviderAlerts = "providerAlerts";
            /// <summary>
            /// Value "pellaroEvents" uses a lowercase r, unlike Events.PellaroCreated's
            /// "pellaRoCreated".
            /// </summary>
            public const string BlotterPellaroEvents = "pellaroEvents";
            public const string BlotterLogin = "login";
            /// <summary>
            /// Same string as Events.AccountCreated.
            /// </summary>
            public const string BlotterAccountCreated = "accountCreated";
            public const string Nickname = "nickname";
            public const string SignupType = "signupType";
            /// <summary>
            /// The constant name has a capital R but the value "pellaroStatus" does not, the
            /// reverse of Events.PellaroCreated.
            /// </summary>
            public const string PellaRoStatus = "pellaroStatus";
            public const string UtcCreateTimestamp = "utcCreateTimestamp";
        }

        /// <summary>
        /// Fixed property values; Null and False are the text "null" and "false", not a C# null or
        /// bool, so comparing against null or false never matches them.
        /// </summary>
        public static class Values
        {
            public const string Null = "null";
            public const string Unknown = "unknown";
            public const string Manually = "manually";
            public const string Automatically = "automatically";
            public const string Live = "live";
            public const string Demo = "demo";
            public const string Buy = "buy";
            public const string Sell = "sell";
            public const string False = "false";
            /// <summary>
            /// All ("all") equals AlertTypes.All but not Integrations.All, which is "All".
            /// </summary>
            public const string All = "all";
            public const string Partly = "partly";
        }

        /// <summary>
        /// Authentication channel values; Email's "email" is also the value of Properties.Email and
        /// AlertTypes.Email.
        /// </summary>
        public static class AuthenticationChannels
        {
            public const string Email = "email";
            public const string Facebook = "facebook";
            public const string Google = "google";
            public const string Apple = "apple";
            /// <summary>
            /// OAuth's value is all lowercase "oauth", unlike the constant name.
            /// </summary>
            public const string Token = "token";
            public const string OAuth = "oauth";
        }

        /// <summary>
        /// Alert type values; All here is lowercase "all".
        /// </summary>
        public static class AlertTypes
        {
            public const string Email = "email";
            public const string Push = "push";
            public const string All = "all";
            public const string Popup = "popup";
        }

        /// <summary>
        /// Integrations.All is capitalized "All", so a case-sensitive comparison with Values.All or
        /// AlertTypes.All fails.
        /// </summary>
        public static class Integrations
        {
            public const string All = "All";
        }
    }
}
