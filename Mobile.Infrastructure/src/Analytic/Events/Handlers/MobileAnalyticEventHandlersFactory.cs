/*
 * Builds and serves, by event type, the handlers that turn analytic events into named records with
 * properties. The constructor stores the property providers, creates the USD exchanger and then
 * fills a type-keyed dictionary of handler factories. Each entry gets an event name, the common
 * properties, and for logged-in events the logged-in user properties, followed by per-event
 * properties read from the event or from shared providers. Create looks up the factory for the
 * runtime event type and falls back to a logging dummy handler. The class is exported as a
 * singleton and owns the exchanger, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Utils;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Analytic.Events.Account;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Analytic.Events.Pellaro;
using Mobile.Domain.Analytic.Events.Invite;
using Mobile.Domain.Analytic.Events.Trading;
using Mobile.Domain.Analytic.Events.Tutorial;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Infrastructure.Analytic.Events.Handlers.Extensions;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Mobile.Infrastructure.Blotter.Analytic;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    /// <summary>
    /// Registered in the container as the single IAnalyticEventHandlersFactory, so the dictionary
    /// built in the constructor is shared by every caller for the lifetime of the container.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAnalyticEventHandlersFactory))]
    public class MobileAnalyticEventHandlersFactory : IAnalyticEventHandlersFactory, IDisposable
    {
        /// <summary>
        /// Static class logger, used only to report event types that have no registered factory.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileAnalyticEventHandlersFactory");
        /// <summary>
        /// Keyed by the event's CLR type, not by its analytic name, so two types may map to the
        /// same name (as the two goToStrategyTap registrations do) without clashing. Entries are
        /// added only through AddFactory during construction.
        /// </summary>
        private readonly Dictionary<Type, Func<IAnalyticEventHandler>> _handlerFactories = new Dictionary<Type, Func<IAnalyticEventHandler>>();
        private readonly IAlertPricePropertyProvider _alertPricePropertyProvider;
        private readonly IAnalyticsAnonymousIdProvider _analyticsAnonymousIdProvider;
        private readonly IApplicationThemePropertyProvider _applicationThemePropertyProvider;
        private readonly IAnalyticEventCommonPropertiesProvider _commonPropertiesProvider;
        private readonly IDepositAssetPropertyProvider _depositAssetPropertyProvider;
        /// <summary>
        /// Built once from an injected factory rather than injected directly; this class owns the
        /// instance and disposes it in Dispose, unlike the other providers.
        /// </summary>
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        private readonly ILoggedInCidUserAnalyticEventPropertyProvider _loggedInCidUserPropertyProvider;
        private readonly ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider _loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider;
        private readonly ITradingAccountPropertyProvider _tradingAccountPropertyProvider;

        /// <summary>
        /// All providers arrive through container injection; the exchanger is the only dependency
        /// created here.
        /// </summary>
        public MobileAnalyticEventHandlersFactory(
            ILoggedInCidUserAnalyticEventPropertyProvider loggedInCidUserPropertyProvider,
            IAnalyticEventCommonPropertiesProvider commonPropertiesProvider,
            ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider,
            IAnalyticsAnonymousIdProvider analyticsAnonymousIdProvider,
            IApplicationThemePropertyProvider applicationThemePropertyProvider,
            IDepositAssetPropertyProvider depositAssetPropertyProvider,
            ITradingAccountPropertyProvider tradingAccountPropertyProvider,
            IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory,
            IAlertPricePropertyProvider alertPricePropertyProvider)
        {
            _loggedInCidUserPropertyProvider = loggedInCidUserPropertyProvider;
            _commonPropertiesProvider = commonPropertiesProvider;
            _loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider = loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider;
            _analyticsAnonymousIdProvider = analyticsAnonymousIdProvider;
            _applicationThemePropertyProvider = applicationThemePropertyProvider;
            _depositAssetPropertyProvider = depositAssetPropertyProvider;
            _tradingAccountPropertyProvider = tradingAccountPropertyProvider;
            // Created before InitializeFactories, although the ExchangeToUsd lambdas only read
            // this field when a handler runs, not during registration.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();
            _alertPricePropertyProvider = alertPricePropertyProvider;

            // Must run after every field is assigned: the WithProperties calls inside it evaluate
            // provider fields at registration time, so calling it earlier would register null
            // providers. Because the dictionary uses Add, this method can run only once per
            // instance.
            InitializeFactories();
        }

        /// <summary>
        /// Resolves the handler for one event type; callers pass the runtime type of the event they
        /// want handled.
        /// </summary>
        public IAnalyticEventHandler Create(Type eventType)
        {
            // GetOrCreateItem supplies CreateDummyHandler as the fallback for a type with no
            // registered factory, and the resulting factory is invoked at once, so the caller
            // always receives a handler instance rather than null or an exception for unknown
            // types.
            return _handlerFactories.GetOrCreateItem(eventType, CreateDummyHandler)();
        }

        /// <summary>
        /// Registers every supported event. Anonymous registrations carry only the common
        /// properties; logged-in ones also carry the logged-in user properties. Registering the
        /// same event type twice throws from Dictionary.Add during construction.
        /// </summary>
        private void InitializeFactories()
        {
            // A registration with no extra properties still sends the event name plus the common
            // properties added by AddAnonymousEventFactory.
            this.AddAnonymousEventFactory<ChartTutorialFinished>("chartTutorialFinished");

            // The enum name is lowercased with the current culture, so a member named Swipe would
            // be sent as "swipe".
            this.AddAnonymousEventFactory<ChartTutorialStarted>("chartTutorialStarted")
                .WithProperty("method", e => e.ChartTutorialStartedMethod.ToString().ToLower());

            this.AddAnonymousEventFactory<ChartTutorialSkipped>("chartTutorialSkipped")
                .WithProperty("method", e => e.ChartTutorialSkippedMethod.ToString().ToLower());

            // bool.ToString gives "True" or "False", which ToLower turns into "true" or "false";
            // mobileInputShown is passed without conversion.
            this.AddAnonymousEventFactory<RegWindowOpenedAnalyticEvent>("regWindowOpened")
                .WithProperty("firstOpen", e => e.IsFirstOpen.ToString().ToLower())
                .WithProperty("mobileInputShown", e => e.MobileInputShown);

            // The registration method is mapped through its ToAnalyticString extension rather than
            // the raw enum name.
            this.AddAnonymousEventFactory<SignUpClickedAnalyticEvent>("signUpClicked")
                .WithProperty("channel", e => e.RegistrationMethod.ToAnalyticString())
                .WithProperty("mobileInputShown", e => e.MobileInputShown);

            this.AddAnonymousEventFactory<LoginOpenedAnalyticEvent>("logInOpened")
                .WithProperty("mobileInputShown", e => e.MobileInputShown);

            this.AddAnonymousEventFactory<OpenedByPushAnalyticEvent>("openedByPush")
                .WithProperty("eventType", e => e.EventType);

            this.AddAnonymousEventFactory<SignInClickedAnalyticEvent>("signInClicked")
                .WithProperty("channel", e => e.RegistrationMethod.ToAnalyticString())
                .WithProperty("mobileInputShown", e => e.MobileInputShown);

            this.AddAnonymousEventFactory<WasAuthorizedAnalyticEvent>("wasAuthorized");

            // The anonymous id is read from the provider inside the lambda, so it is fetched when
            // the event is handled, not when the handler is registered.
            this.AddAnonymousEventFactory<PellaroCreatedAnalyticEvent>("pellaRoCreated")
                .WithProperty("userId", e => e.UserId)
                .WithProperty("channel", e => e.Channel)
                .WithProperty("anonymousId", e => _analyticsAnonymousIdProvider.GetAnonymousId());

            // Registered as anonymous even though it carries a user id. The creation timestamp is
            // reduced to ToShortDateString, which keeps only the date part in the current
            // culture's short pattern.
            this.AddAnonymousEventFactory<LoggedInAnalyticEvent>("loggedIn")
                .WithProperty("userId", e => e.UserId)
                .WithProperty("signupType", e => e.SignupType)
                .WithProperty("anonymousId", e => _analyticsAnonymousIdProvider.GetAnonymousId())
                .WithProperty("utcCreateTimestamp", e => e.UtcCreateTimestamp.ToShortDateString())
                .WithProperty("pellaroStatus", e => e.PellaRoStatus);

            // Logged-in events get both the common and logged-in user providers first; the
            // trader-account environment provider is then added on top.
            this.AddLoggedInEventFactory<FifteenSecondsInAppAnalyticEvent>("15SecInApp")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<AccountWindowOpenedAnalyticEvent>("accountWindowOpened");

            // Environment is derived from IsLive by an extension and added as an optional
            // property, while account and reason are always added.
            this.AddLoggedInEventFactory<AccountCreatedAnalyticEvent>("accountCreated")
                .WithProperty("account", e => e.TraderId)
                .WithOptionalProperty("environment", e => e.IsLive.IsLiveToAnalyticString())
                .WithProperty("created", e => e.Reason.ToAnalyticString());

            this.AddLoggedInEventFactory<EmailConfirmationLinkRequestedAnalyticEvent>("confirmEmailLinkRequested");

            this.AddLoggedInEventFactory<KycScreenOpenedAnalyticEvent>("kycOpened");
            this.AddLoggedInEventFactory<KycStep1FilledAnalyticEvent>("kycStep1");
            this.AddLoggedInEventFactory<KycStep2FilledAnalyticEvent>("kycStep2");
            this.AddLoggedInEventFactory<KycScreenSubmittedAnalyticEvent>("kycSubmitted");
            this.AddLoggedInEventFactory<KycDocsOpenedAnalyticEvent>("kycDocsOpened");

            this.AddLoggedInEventFactory<DepositScreenOpenedAnalyticEvent>("depositOpened");
            // Only the account is a plain property; environment and the blotter item fields are
            // optional, so this event can be raised with or without blotter context.
            this.AddLoggedInEventFactory<MobileAccountSwitchedAnalyticEvent>("accountSwitched")
                .WithProperty("account", e => e.TraderId)
                .WithOptionalProperty("environment", e => e.Environment)
                .WithOptionalProperty("blotterEventId", e => e.ItemId)
                .WithOptionalProperty("blotterEvent", e => e.AnalyticItemType);

            this.AddLoggedInEventFactory<WithdrawalOpenedAnalyticEvent>("withdrawalOpened")
                .WithProperties(_depositAssetPropertyProvider);

            // Amount is sent twice: as given, and converted to USD through ExchangeToUsd, which
            // sends "unknown" when no conversion is available.
            this.AddLoggedInEventFactory<WithdrawalSentAnalyticEvent>("withdrawalSent")
                .WithProperty("asset", e => e.Asset)
                .WithProperty("amount", e => e.Amount)
                .WithProperty("amountUSD", e => ExchangeToUsd(e.Amount));

            this.AddLoggedInEventFactory<ShareOpenedAnalyticEvent>("shareOpened")
                .WithProperties(_tradingAccountPropertyProvider);

            this.AddLoggedInEventFactory<ShareLinkCopiedAnalyticEvent>("shareLinkCopied")
                .WithProperties(_tradingAccountPropertyProvider);

            // The property set is kept identical to orderAccepted so the submitted and accepted
            // records can be compared field by field.
            this.AddLoggedInEventFactory<OrderSubmittedAnalyticEvent>("orderSubmitted")
                .WithProperty("account", e => e.Account.TraderId)
                .WithProperty("closingOrder", e => e.IsClosingOrder)
                .WithProperty("hasStopLoss", e => e.HasStopLoss)
                .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
                .WithProperty("direction", e => e.Direction.ToAnalyticString())
                .WithProperty("symbolName", e => e.SymbolName)
                .WithProperty("volume", e => e.Volume)
                .WithProperty("orderType", e => e.OrderType)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("orderMethod", e => e.MethodName)
                .WithProperties(_applicationThemePropertyProvider);

            // Mirrors orderSubmitted exactly; a property added to one should normally be added to
            // the other to keep them aligned.
            this.AddLoggedInEventFactory<OrderAcceptedAnalyticEvent>("orderAccepted")
                .WithProperty("account", e => e.Account.TraderId)
                .WithProperty("closingOrder", e => e.IsClosingOrder)
                .WithProperty("hasStopLoss", e => e.HasStopLoss)
                .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
                .WithProperty("direction", e => e.Direction.ToAnalyticString())
                .WithProperty("symbolName", e => e.SymbolName)
                .WithProperty("volume", e => e.Volume)
                .WithProperty("orderType", e => e.OrderType)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("orderMethod", e => e.MethodName)
                .WithProperties(_applicationThemePropertyProvider);

            // Registered as anonymous, so it lacks the logged-in user properties, but still asks
            // the trader-account environment provider for its properties.
            this.AddAnonymousEventFactory<SignOutClickedAnalyticEvent>("signOutClicked")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            this.AddLoggedInEventFactory<SwitchToLiveRibbonClickedAnalyticEvent>("switchToLiveBadgeClicked");
            this.AddLoggedInEventFactory<CreateWatchlistOpenedAnalyticEvent>("createWatchlistOpened")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<WatchlistCreatedAnalyticEvent>("watchlistCreated")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("method", e => e.Method);
            this.AddLoggedInEventFactory<WatchlistSymbolAddedAnalyticEvent>("watchlistSymbolAdded")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("method", e => e.Method)
                .WithProperty("count", e => e.Count)
                .WithProperty("assetClass", e => e.AssetClass)
                .WithProperty("symbolName", e => e.SymbolName);

            // Two shared providers are added here: the trader-account environment and the alert
            // price provider; method and symbol come from the event itself.
            this.AddLoggedInEventFactory<PriceAlertCreatedAnalyticEvent>("priceAlertCreated")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperties(_alertPricePropertyProvider)
                .WithProperty("method", e => e.Method)
                .WithProperty("symbolName", e => e.SymbolName);

            this.AddLoggedInEventFactory<PriceAlertRemovedAnalyticEvent>("priceAlertRemoved")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("method", e => e.Method);

            this.AddLoggedInEventFactory<ModifyPositionOpenedEvent>("modifyPositionOpened")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<ProtectionAddedEvent>("protectionAdded")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("method", e => e.Method)
                .WithProperty("hasStopLoss", e => e.HasStopLoss)
                .WithProperty("hasTakeProfit", e => e.HasTakeProfit)
                .WithProperty("positionDirection", e => e.PositionDirection.ToAnalyticString());

            // Chart type uses the plain enum ToString, while the time frame goes through its
            // ToAnalyticString extension.
            this.AddLoggedInEventFactory<ToolAppliedEvent>("toolApplied")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("tool", e => e.Tool)
                .WithProperty("symbolName", e => e.SymbolName)
                .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
                .WithProperty("chartType", e => e.ChartType.ToString());

            this.AddLoggedInEventFactory<ChartTypeChangedEvent>("chartTypeChanged")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("previousChartType", e => e.PreviousChartType.ToString())
                .WithProperty("symbolName", e => e.SymbolName)
                .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
                .WithProperty("chartType", e => e.ChartType.ToString());

            this.AddLoggedInEventFactory<IndicatorAddedEvent>("indicatorAdded")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("indicator", e => e.Indicator)
                .WithProperty("symbolName", e => e.SymbolName)
                .WithProperty("timeFrame", e => e.ChartFramePeriod.ToAnalyticString())
                .WithProperty("chartType", e => e.ChartType.ToString());

            // Each of these single-line registrations adds only the trader-account environment
            // properties on top of the logged-in defaults.
            this.AddLoggedInEventFactory<ChatOpenedEvent>("chatOpened").WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<AppIsOpenedWithSignalLinkEvent>("appIsOpenedWithSignalLink").WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<ChatMessageSentEvent>("chatMessageSent").WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<PartnerRequestSentEvent>("partnerRequestSent").WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<SparkChartsSettingsOpenedEvent>("sparkChartsSettingsOpened")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("timePeriod", e => e.TimePeriod);
            // Profit is sent as the event's USD value directly, with no ExchangeToUsd conversion.
            this.AddLoggedInEventFactory<PromptReviewShownEvent>("promptReviewShown")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("profit", e => e.ProfitInUsd)
                .WithProperty("reviewOpened", e => e.ReviewOpened);

            // Grouped registrations share the same dictionary; a type registered both here and
            // above would make Dictionary.Add throw.
            AddTutorialHandlerFactories();
            AddCopyHandlerFactories();
            AddBlotterHandlerFactories();
            AddInviteHandlerFactories();
        }

        /// <summary>
        /// Blotter events are all logged-in; most add the blotter item id and item type so records
        /// can be tied back to a specific blotter entry.
        /// </summary>
        private void AddBlotterHandlerFactories()
        {
            this.AddLoggedInEventFactory<BlotterOpenedAnalyticEvent>("blotterOpened");

            // Analytic name shared with GoToStrategyTapEvent in AddCopyHandlerFactories; both
            // types map to "goToStrategyTap" under separate dictionary keys.
            this.AddLoggedInEventFactory<GoToStrategyTapAnalyticEvent>("goToStrategyTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<GoToInvestmentTapAnalyticEvent>("goToInvestmentTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<RemoveFundsTapAnalyticEvent>("removeFundsTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<ManageSessionsTapAnalyticEvent>("manageSessionsTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<CalendarAffectedSymbolsTapAnalyticEvent>("calendarAffectedSymbolsTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<ModifyPositionTapAnalyticEvent>("modifyPositionTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<OpenDealTapAnalyticEvent>("openDealTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<RepeatOrderTapAnalyticEvent>("repeatOrderTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);

            // Group-level filter values such as marketAnalysis, allTradingAccounts, tradingEvents,
            // transactions, copyEvents and pellaroEvents go through
            // ToIndeterminateBooleanAnalyticString; the individual filter values beneath them are
            // passed as they are.
            this.AddLoggedInEventFactory<BlotterFilterAppliedAnalyticEvent>("blotterFilterApplied")
                .WithProperty("marketAnalysis", e => e.MarketAnalysisFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("calendar", e => e.CalendarFilterValue)
                .WithProperty("autochartist", e => e.AutochartistFilterValue)
                .WithProperty("tradingCentral", e => e.TradingCentralFilterValue)
                .WithProperty("financialNews", e => e.FinancialNewsFilterValue)
                .WithProperty("cryptoNews", e => e.CryptoNewsFilterValue)
                .WithProperty("allTradingAccounts", e => e.AllTradingAccountsFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("tradingEvents", e => e.TradingEventsFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("marketOrderFilled", e => e.MarketOrderFilledFilterValue)
                .WithProperty("pendingOrderFilled", e => e.PendingOrderFilledFilterValue)
                .WithProperty("positionModified", e => e.PositionModifiedFilterValue)
                .WithProperty("positionClosed", e => e.PositionClosedFilterValue)
                .WithProperty("pendingOrderRejected", e => e.PendingOrderRejectedFilterValue)
                .WithProperty("transactions", e => e.TransactionsFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("deposit", e => e.DepositFilterValue)
                .WithProperty("withdrawal", e => e.WithdrawalFilterValue)
                .WithProperty("copyEvents", e => e.CopyEventsFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("investorAlerts", e => e.InvestorAlertsFilterValue)
                .WithProperty("providerAlerts", e => e.ProviderAlertsFilterValue)
                .WithProperty("pellaroEvents", e => e.PellaroEventsFilterValue.ToIndeterminateBooleanAnalyticString())
                .WithProperty("login", e => e.LoginFilterValue)
                .WithProperty("accountCreated", e => e.AccountCreatedFilterValue)
                ;

            // Same id and item-type pair as the tap events, so shown and tapped records share
            // keys.
            this.AddLoggedInEventFactory<BlotterEventShownAnalyticEvent>("blotterEventShown")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
            this.AddLoggedInEventFactory<BrokerNewsAffectedSymbolsTapAnalyticEvent>("brokerMessageAffectedSymbolsTap")
                .WithProperty("blotterEventId", e => e.ItemId)
                .WithProperty("blotterEvent", e => e.AnalyticItemType);
        }

        /// <summary>
        /// Tutorial events, all logged-in and all carrying the trader-account environment
        /// properties.
        /// </summary>
        private void AddTutorialHandlerFactories()
        {
            this.AddLoggedInEventFactory<TutorialShownEvent>("tutorialShown")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("method", e => e.Method)
                .WithProperty("kycStatus", e => e.KycStatus)
                .WithProperty("liveAccount", e => e.LiveAccount);

            this.AddLoggedInEventFactory<TutorialPostponedEvent>("tutorialPostponed").WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            this.AddLoggedInEventFactory<TutorialStepPassedEvent>("tutorialStepPassed")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("step", e => e.Step)
                .WithProperty("progress", e => e.Progress);

            this.AddLoggedInEventFactory<TutorialFinishedEvent>("tutorialFinished")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("tradeResult", e => e.TradeResult)
                .WithProperty("totalStepsInFlow", e => e.TotalStepsInFlow);

            this.AddLoggedInEventFactory<TutorialStartedEvent>("tutorialStarted")
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
                .WithProperty("kycStatus", e => e.KycStatus)
                .WithProperty("liveAccount", e => e.LiveAccount);
        }

        /// <summary>
        /// Copy-trading events. Most repeat the same strategy property block (provider id, ROI,
        /// since, leverage, currency, environment), and money amounts given in follower currency go
        /// through ExchangeToUsd before sending.
        /// </summary>
        private void AddCopyHandlerFactories()
        {
            this.AddLoggedInEventFactory<BecomeStrategyProviderOpenedEvent>("becomeStrategyProviderOpened");
            // Uses the same analytic name as GoToStrategyTapAnalyticEvent in the blotter group,
            // but without the blotter item properties.
            this.AddLoggedInEventFactory<GoToStrategyTapEvent>("goToStrategyTap");
            this.AddLoggedInEventFactory<GoToInvestmentTapEvent>("goToInvestmentTap");

            // ToStrategyEnvironment maps IsLive to "live", "demo" or null; here it is added as a
            // required property even when IsLive has no value.
            this.AddLoggedInEventFactory<StrategyPageOpenedEvent>("strategyPageOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            this.AddLoggedInEventFactory<StartCopyingOpenedEvent>("startCopyingOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<StopCopyingOpenedEvent>("stopCopyingOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // The amount is in follower currency and is sent only as its USD conversion, or
            // "unknown" when the exchanger cannot convert.
            this.AddLoggedInEventFactory<CopyingStartedEvent>("copyingStarted")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("amount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<CopyingStoppedEvent>("copyingStopped")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            this.AddLoggedInEventFactory<CopyingRestartedEvent>("copyingRestarted")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // Range filters are formatted by the event's own GetFormatted methods, while the three
            // fee values are turned into strings by interpolation, which uses the current culture.
            this.AddLoggedInEventFactory<StrategiesFilterAppliedEvent>("strategiesFilterApplied")
                .WithProperty("strategiesFilterAccountType", e => e.GetFormattedAccountType())
                .WithProperty("strategiesFilterAge", e => e.GetFormattedAge())
                .WithProperty("strategiesFilterTime", e => e.GetFormattedRoiPeriod())
                .WithProperty("strategiesFilterROI", e => e.GetFormattedRoi())
                .WithProperty("strategiesFilterCopiers", e => e.GetFormattedFollowersAmount())
                .WithProperty("strategiesFilterCopyingCapital", e => e.GetFormattedFundsInManagement())
                .WithProperty("strategiesFilterVolumeFee", e => $"{e.CommissionRate}")
                .WithProperty("strategiesFilterManagementFee", e => $"{e.ManagementFee}")
                .WithProperty("strategiesFilterPerformanceFee", e => $"{e.PerformanceFee}");

            // Used for strategies that may be deleted, so the strategy fields are optional.
            // Missing equity yields null, while present equity that cannot be converted yields
            // "unknown", keeping the two cases distinguishable.
            this.AddLoggedInEventFactory<InvestmentStrategyOpenedEvent>("investmentStrategyOpened")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("strategyDeleted", e => e.StrategyDeleted)
                .WithOptionalProperty("ROI", e => e.Roi)
                .WithOptionalProperty("since", e => e.CreationUtcTime)
                .WithOptionalProperty("leverage", e => e.Leverage)
                .WithOptionalProperty("currency", e => e.DepositCurrency)
                .WithOptionalProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithOptionalProperty("equity", e => e.EquityInFollowerCurrency.HasValue? ExchangeToUsd(e.EquityInFollowerCurrency.Value) : null)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // Equity and added amount are both converted to USD separately; each can independently
            // come out as "unknown".
            this.AddLoggedInEventFactory<StrategyAddFundsEvent>("strategyAddFunds")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("addedAmount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            // The removed amount is always sent; strategy details and equity are optional because
            // the strategy may already be deleted, using the same null-versus-"unknown" equity
            // rule as investmentStrategyOpened.
            this.AddLoggedInEventFactory<StrategyRemoveFundsEvent>("strategyRemoveFunds")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("strategyDeleted", e => e.StrategyDeleted)
                .WithProperty("method", e => e.Method)
                .WithProperty("removedAmount", e => ExchangeToUsd(e.AmountInFollowerCurrency))
                .WithOptionalProperty("ROI", e => e.Roi)
                .WithOptionalProperty("since", e => e.CreationUtcTime)
                .WithOptionalProperty("leverage", e => e.Leverage)
                .WithOptionalProperty("currency", e => e.DepositCurrency)
                .WithOptionalProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithOptionalProperty("equity", e => e.EquityInFollowerCurrency.HasValue ? ExchangeToUsd(e.EquityInFollowerCurrency.Value) : null)
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);

            // The stop-loss value is converted to USD like equity, so both stay in one currency
            // for comparison.
            this.AddLoggedInEventFactory<StrategyEquityStopLossSetEvent>("strategyEquityStopLossSet")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("equityStopLossValue", e => ExchangeToUsd(e.EquityStopLossValueInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
            // Sends the last stop-loss value under the same property name used by
            // strategyEquityStopLossSet.
            this.AddLoggedInEventFactory<StrategyEquityStopLossRemovedEvent>("strategyEquityStopLossRemoved")
                .WithProperty("providerId", e => e.StrategyProviderId)
                .WithProperty("ROI", e => e.Roi)
                .WithProperty("since", e => e.CreationUtcTime)
                .WithProperty("leverage", e => e.Leverage)
                .WithProperty("currency", e => e.DepositCurrency)
                .WithProperty("strategyEnvironment", e => ToStrategyEnvironment(e.IsLive))
                .WithProperty("method", e => e.Method)
                .WithProperty("equity", e => ExchangeToUsd(e.EquityInFollowerCurrency))
                .WithProperty("equityStopLossValue", e => ExchangeToUsd(e.LastEquityStopLossValueInFollowerCurrency))
                .WithProperties(_loggedInTraderAccountEnvironmentAnalyticEventPropertyProvider);
        }

        /// <summary>
        /// Invite events; apart from the logged-in defaults, only the share and QR events add the
        /// nickname.
        /// </summary>
        private void AddInviteHandlerFactories()
        {
            this.AddLoggedInEventFactory<InviteAppIsOpenedEvent>("inviteAppIsOpened");
            this.AddLoggedInEventFactory<InviteLink1IsSharedEvent>("inviteLink1IsShared")
                .WithProperty("nickname", e => e.Nickname);
            this.AddLoggedInEventFactory<Qr1IsOpenedEvent>("qr1IsOpened")
                .WithProperty("nickname", e => e.Nickname);
        }

        /// <summary>
        /// Converts a follower-currency amount to a USD string, falling back to "unknown" when
        /// conversion is not possible.
        /// </summary>
        private string ExchangeToUsd(decimal amount)
        {
            // If the provider holds no exchanger, the null-conditional short-circuits; if the
            // exchanger reports CanExchange false, the lambda yields a null decimal. Either way
            // the chain ends in "unknown". Otherwise the converted decimal is formatted with the
            // current culture, e.g. a result of 105.3 is sent as "105.3".
            return _depositToUsdExchangerProvider.Value?.With(exchange => exchange.CanExchange ? exchange.Exchange(amount) : default(decimal?))?.ToString() ?? "unknown";
        }

        /// <summary>
        /// Fallback for Create: logs the missing type through DevError and returns a factory that
        /// builds a DummyAnalyticEventHandler, so an unregistered event is reported without
        /// throwing.
        /// </summary>
        private Func<IAnalyticEventHandler> CreateDummyHandler(Type type)
        {
            // Only the short type name is logged, so two event types with the same name in
            // different namespaces produce the same message.
            _logger.DevError("Could not find handler for analytic event: " + type.Name);
            // The factory builds a new dummy handler each time it is invoked.
            return () => new DummyAnalyticEventHandler();
        }

        /// <summary>
        /// Single point of registration; the generic constraint keeps keys limited to
        /// IAnalyticEvent types.
        /// </summary>
        private void AddFactory<TEvent>(Func<IAnalyticEventHandler> factory) where TEvent : IAnalyticEvent
        {
            // Dictionary.Add throws ArgumentException on a duplicate type, so each event type can
            // be registered only once.
            _handlerFactories.Add(typeof(TEvent), factory);
        }

        /// <summary>
        /// A logged-in registration is an anonymous registration plus the logged-in user provider,
        /// so logged-in events always carry the common properties first, then the user properties.
        /// </summary>
        private ISingleAnalyticEventHandlerConfigurableFactory<TEvent> AddLoggedInEventFactory<TEvent>(string eventName) where TEvent : IAnalyticEvent
        {
            return this.AddAnonymousEventFactory<TEvent>(eventName).WithProperties(_loggedInCidUserPropertyProvider);
        }

        /// <summary>
        /// Creates the configurable factory for one event name, registers it and returns it so
        /// callers can chain more properties.
        /// </summary>
        private ISingleAnalyticEventHandlerConfigurableFactory<TEvent> AddAnonymousEventFactory<TEvent>(string eventName) where TEvent : IAnalyticEvent
        {
            // The event name given here is the name under which every handler from this factory
            // reports the event.
            var singleEventHandler = new SingleAnalyticEventHandlerConfigurableFactory<TEvent>(eventName);

            // Registers the instance's Create method as a delegate bound to this builder object,
            // before any properties are configured on it.
            this.AddFactory<TEvent>(singleEventHandler.Create);

            // Adds the common properties to every registration; the builder is returned so the
            // chained WithProperty calls at each call site continue configuring this event.
            return singleEventHandler.WithProperties(_commonPropertiesProvider);
        }

        /// <summary>
        /// Releases only the exchanger created in the constructor; the injected providers are left
        /// to their owners.
        /// </summary>
        public void Dispose()
        {
            // Called without a null check; it relies on the injected factory's Create having
            // returned an instance.
            _depositToUsdExchangerProvider.Dispose();
        }

        /// <summary>
        /// Maps a nullable live flag to the strategy environment string used in copy events.
        /// </summary>
        private static string ToStrategyEnvironment(bool? isLive)
        {
            // Unknown environment is sent as null rather than guessed as demo or live.
            if (!isLive.HasValue)
                return null;

            // true gives "live", false gives "demo".
            return isLive.Value ? "live" : "demo";
        }
    }
}
