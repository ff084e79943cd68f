/*
 * Maps a requested service type to the registration records that describe how to build it, for
 * eight lookup buckets numbered 300 to 307 of the partial class implementing
 * ICompileTimeRegistrations. Each bucket method compares the type's FullName with a fixed series
 * of string literals. On the first match it hands CreateRegistrations the implementation type, an
 * InstanceKind, an Owned flag and the array of service types that implementation is exposed as. A
 * type that matches nothing in the bucket gets the class's EmptyArray field back. The methods keep
 * no state between calls, and the using directives let implementation types be written by short
 * name inside typeof.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Blotter.Bootstrapper;
using Mobile.Infrastructure.Blotter.Items;
using Mobile.Infrastructure.Blotter.Translators;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic;
using Mobile.Infrastructure.Server.ChartSource.TickBars;
using Mobile.Infrastructure.Server.Ping;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.Repositories.TrendBars;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Infrastructure.Services.SymbolOverview;
using Mobile.Infrastructure.Symbols.RecentSymbols;
using Mobile.Infrastructure.TestInstrumentation.BugTemplate;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.Daemons.Analytic;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
using Mobile.Infrastructure.Tutorial.Persistence;
using Mobile.Infrastructure.Trading.Signals.Bbsp;
using Mobile.Domain.Connection;
using Mobile.Domain.CId;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Domain.Symbols.AffectedSymbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.RecentSymbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp.Charts;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands.ManageAccount;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Notifications.PopupNotifications;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.Services.Vibration;
using Mobile.ViewModels.TestTools.BugTemplate;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.Views.Drawings.ShapeRenderers;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Bucket 300 holds seven entries. Keys are compared with the string == operator, so the
        /// test is ordinal and case-sensitive, and the namespace-qualified name must agree
        /// character for character. A null FullName, which Type reports for generic type
        /// parameters, is unequal to every literal and falls through to EmptyArray. The keys are
        /// plain strings, so renaming or moving a type still compiles while its lookup stops
        /// matching; only the typeof arguments are checked by the compiler.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations300(Type serviceType)
        {
            // The key is the initialization interface, but the service array lists both
            // IMinimumLogLevelService and IMinimumLogLevelInitializationService. The single
            // MinimumLogLevelService registration is therefore declared as serving both contracts.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService")
            {
                return CreateRegistrations(typeof(MinimumLogLevelService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Instrumentation.IMinimumLogLevelService),typeof(global::Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IBecomePartnerViewModel")
            {
                // In this file every Singleton entry is paired with Owned.Internal, and every
                // other kind (PerLifetimeScope, Transient, PerResolve) with Owned.External. A new
                // entry should keep that pairing unless the ownership rules elsewhere are
                // understood.
                return CreateRegistrations(typeof(BecomePartnerViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IBecomePartnerViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel")
            {
                // The array names both the IReferralViewModel interface and the concrete
                // ReferralViewModel class as services of this one registration, while only the
                // interface's FullName is the lookup key.
                return CreateRegistrations(typeof(ReferralViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel),typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorScaleFactory")
            {
                // Example: for typeof(IColorScaleFactory) the three earlier comparisons fail on
                // their differing names and this one matches. The method returns the registrations
                // built for ColorScaleFactory and never evaluates the entries below.
                return CreateRegistrations(typeof(ColorScaleFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorScaleFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IClosingDealChartViewModelFactory")
            {
                return CreateRegistrations(typeof(ClosingDealChartViewModelFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IClosingDealChartViewModelFactory)});
            }
            // Unlike its neighbours, this entry is keyed by the concrete class name, not by
            // IChartsTabViewModel. Traced: a request whose FullName is
            // Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModel matches none of the seven
            // keys in this bucket and returns EmptyArray here, even though the service array lists
            // that interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabViewModel")
            {
                return CreateRegistrations(typeof(ChartsTabViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModel),typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IWorkspaceChartCardViewModel")
            {
                return CreateRegistrations(typeof(WorkspaceChartCardViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.IWorkspaceChartCardViewModel)});
            }
            // Reached only when no key matched. Returning the existing EmptyArray field instead of
            // a new array means a miss allocates nothing in this method.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 301 holds six entries and uses the same first-match string comparison as bucket
        /// 300. PositionContextCalculatedValues is its only entry that is not a singleton.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations301(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.IUnsubscriptionDelayService")
            {
                return CreateRegistrations(typeof(UnsubscriptionDelayService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Symbols.Quotes.IUnsubscriptionDelayService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.TickBars.ITimeServiceReadyStatusPromiseFactory")
            {
                return CreateRegistrations(typeof(TimeServiceReadyStatusPromiseFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Server.ChartSource.TickBars.ITimeServiceReadyStatusPromiseFactory)});
            }
            // The key and the listed service are the same interface, so the array has exactly one
            // element. Most entries in this file follow that shape; only four list more than one
            // service type.
            if (serviceType.FullName == "Mobile.Domain.Instrumentation.IntelligenceLogging.ICBraltarServiceFactory")
            {
                return CreateRegistrations(typeof(CBraltarServiceFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Instrumentation.IntelligenceLogging.ICBraltarServiceFactory)});
            }
            // The implementation type ThirdPartyAuthenticationService is named through the
            // Mobile.ViewModels.CId using directive. The service interface is written with its
            // global:: path, so the two are resolved independently.
            if (serviceType.FullName == "Mobile.ViewModels.CId.IThirdPartyAuthenticationService")
            {
                return CreateRegistrations(typeof(ThirdPartyAuthenticationService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.CId.IThirdPartyAuthenticationService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialPersistenceService")
            {
                return CreateRegistrations(typeof(ChartTutorialPersistenceService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialPersistenceService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextCalculatedValues")
            {
                // A PerLifetimeScope entry among singletons. Changing its InstanceKind here also
                // changes the Owned value it should carry under this file's pairing rule.
                return CreateRegistrations(typeof(PositionContextCalculatedValues), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextCalculatedValues)});
            }
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 302 holds seven entries, and every one is a Singleton with Owned.Internal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations302(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.CId.IIsEmailConfirmedValueSource")
            {
                return CreateRegistrations(typeof(IsEmailConfirmedValueSource), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.CId.IIsEmailConfirmedValueSource)});
            }
            // The global:: prefix makes name lookup start at the root namespace. A path such as
            // Mobile.Infrastructure.Server therefore cannot be captured by a same-named namespace
            // nested under the enclosing Mobile.Infrastructure.Container.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalTrendBarsFromServerPromiseFactory")
            {
                return CreateRegistrations(typeof(GetHistoricalTrendBarsFromServerPromiseFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalTrendBarsFromServerPromiseFactory)});
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialAvailabilityValueSource")
            {
                return CreateRegistrations(typeof(TutorialAvailabilityValueSource), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Tutorial.ITutorialAvailabilityValueSource)});
            }
            // Entries are independent of each other: removing one if block changes only that key's
            // lookup. The other entries are unaffected because each returns before the next
            // comparison runs.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IChangeTabForTutorialService")
            {
                return CreateRegistrations(typeof(ChangeTabForTutorialService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IChangeTabForTutorialService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoBlotterItemTranslator")
            {
                return CreateRegistrations(typeof(ProtoBlotterItemTranslator), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Blotter.Translators.IProtoBlotterItemTranslator)});
            }
            // This is the longest key in the file. Equality is checked over the whole string, so a
            // single wrong character makes this entry unreachable without any compile error.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator")
            {
                return CreateRegistrations(typeof(TimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatMessageViewModelFactory")
            {
                return CreateRegistrations(typeof(ChatMessageViewModelFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.ChatApp.IChatMessageViewModelFactory)});
            }
            // Fall-through for bucket 302. It is the same miss result as in every bucket, so
            // callers cannot tell from it which bucket was searched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 303 holds seven entries. Only the pending-order popup notification is scoped; the
        /// rest are singletons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations303(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Tutorial.Persistence.ITutorialPersistenceService")
            {
                return CreateRegistrations(typeof(TutorialPersistenceService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Tutorial.Persistence.ITutorialPersistenceService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewIsWarmupNeededObserver")
            {
                return CreateRegistrations(typeof(SymbolOverviewIsWarmupNeededObserver), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewIsWarmupNeededObserver)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemLoader")
            {
                return CreateRegistrations(typeof(BlotterItemLoader), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Blotter.Items.IBlotterItemLoader)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderShortTradingNotAllowedNotification")
            {
                // The implementation, PendingOrderShortTradingNotAllowedPopupNotification, has a
                // different name from the key interface. Only the typeof argument ties the two
                // together, so renaming the class means editing that argument and nothing in the
                // key.
                return CreateRegistrations(typeof(PendingOrderShortTradingNotAllowedPopupNotification), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderShortTradingNotAllowedNotification)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IHorizontalLineParametersFactory")
            {
                return CreateRegistrations(typeof(HorizontalLineParametersFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.IHorizontalLineParametersFactory)});
            }
            // Two drawing entries sit in the same bucket here (the horizontal line parameters
            // factory and placement strategy). Bucket placement does not follow feature grouping,
            // so a related service may live in any bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine.IHorizontalLinePlacementStrategy")
            {
                return CreateRegistrations(typeof(HorizontalLinePlacementStrategy), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine.IHorizontalLinePlacementStrategy)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextViewModelFactory")
            {
                return CreateRegistrations(typeof(PositionContextViewModelFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.IPositionContextViewModelFactory)});
            }
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 304 holds six entries. BbspTargetStorage and MarkMemoryCommand are scoped and the
        /// rest are singletons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations304(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Connection.IMarketPingService")
            {
                return CreateRegistrations(typeof(MarketPingService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Connection.IMarketPingService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetStorage")
            {
                // BbspTargetStorage is scoped, but its companion IBbspTargetFactory in bucket 307
                // is a Singleton. The two entries carry different lifetimes and ownership flags.
                return CreateRegistrations(typeof(BbspTargetStorage), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetStorage)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMarkMemoryCommand")
            {
                return CreateRegistrations(typeof(MarkMemoryCommand), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.TestTools.Memory.IMarkMemoryCommand)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Vibration.ITradeCommandVibrationSupervisor")
            {
                return CreateRegistrations(typeof(TradeCommandVibrationSupervisor), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Services.Vibration.ITradeCommandVibrationSupervisor)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciFanMessageStrategy")
            {
                return CreateRegistrations(typeof(FibonacciFanMessageStrategy), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciFanMessageStrategy)});
            }
            // Keys in this bucket span the Domain, Infrastructure, ViewModels and Views
            // namespaces. A bucket's contents are not organised by layer, so searching for an
            // entry by namespace will not narrow down the bucket.
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IRectangleFrameRenderer")
            {
                return CreateRegistrations(typeof(RectangleFrameRenderer), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Views.Drawings.ShapeRenderers.IRectangleFrameRenderer)});
            }
            // Fall-through for bucket 304. A Type from any other bucket, or an unregistered type,
            // ends here with EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 305 holds seven entries, and IndicatorItemViewModel is its only scoped one.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations305(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.AffectedSymbols.IAffectedSymbolRepositoryFactory")
            {
                return CreateRegistrations(typeof(AffectedSymbolRepositoryFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Symbols.AffectedSymbols.IAffectedSymbolRepositoryFactory)});
            }
            // The translator's key lives under Mobile.Infrastructure.Server.Translators. That
            // namespace is repeated both in the string key and in the global:: service reference,
            // so moving the interface requires editing both.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IClosingDealToLightDealTranslator")
            {
                return CreateRegistrations(typeof(ClosingDealToLightDealTranslator), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Server.Translators.IClosingDealToLightDealTranslator)});
            }
            if (serviceType.FullName == "Mobile.Domain.Symbols.RecentSymbols.IRecentSymbolsPersistenceService")
            {
                return CreateRegistrations(typeof(RecentSymbolsPersistenceService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Symbols.RecentSymbols.IRecentSymbolsPersistenceService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IIndicatorItemViewModel")
            {
                return CreateRegistrations(typeof(IndicatorItemViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Chart.IndicatorList.IIndicatorItemViewModel)});
            }
            // The Fibonacci arc strategy is here, while the Fibonacci fan strategy is in bucket
            // 304 and the Fibonacci levels service in 307. Each is a singleton found only through
            // its own bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciArcMessageStrategy")
            {
                return CreateRegistrations(typeof(FibonacciArcMessageStrategy), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciArcMessageStrategy)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IDepositWithdrawalMenuTypeValueSource")
            {
                return CreateRegistrations(typeof(DepositWithdrawalMenuTypeValueSource), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IDepositWithdrawalMenuTypeValueSource)});
            }
            // The last comparison in bucket 305. If it fails, control reaches the EmptyArray
            // return below.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications.IRemoveFundsNotificationsFactory")
            {
                return CreateRegistrations(typeof(RemoveFundsNotificationsFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications.IRemoveFundsNotificationsFactory)});
            }
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 306 holds nine entries, the most of any bucket here, and contains the file's only
        /// Transient registration.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations306(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ILeverageQuestionTranslator")
            {
                return CreateRegistrations(typeof(LeverageQuestionTranslator), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.ILeverageQuestionTranslator)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.BugTemplate.IBugTemplateLinkService")
            {
                return CreateRegistrations(typeof(BugTemplateLinkService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.TestTools.BugTemplate.IBugTemplateLinkService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterFeatureBootstrapper")
            {
                return CreateRegistrations(typeof(BlotterFeatureBootstrapper), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterFeatureBootstrapper)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.ITradePopupsSupervisor")
            {
                // The implementation's name adds a Mobile prefix to the interface name. Renaming
                // the class touches only the typeof argument, while renaming the interface means
                // changing both the key string and the global:: reference.
                return CreateRegistrations(typeof(MobileTradePopupsSupervisor), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.ITradePopupsSupervisor)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation.IKycProfilePhonePropertyViewModelValidator")
            {
                // A validator registered per lifetime scope rather than as a singleton, with
                // Owned.External to match this file's pairing of non-singleton kinds.
                return CreateRegistrations(typeof(KycProfilePhonePropertyViewModelValidator), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation.IKycProfilePhonePropertyViewModelValidator)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Commands.ManageAccount.IManageAccountCommandFactory")
            {
                return CreateRegistrations(typeof(ManageAccountCommandFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Commands.ManageAccount.IManageAccountCommandFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeTabsProvider")
            {
                // Transient, as the class's Export says: each trade app view model creates its own
                // provider through IFactory and disposes it.
                return CreateRegistrations(typeof(TradeTabsProvider), InstanceKind.Transient, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeTabsProvider)});
            }
            // Keyed by the concrete CreateNewAlertViewModel class while exposing both
            // ICreateNewAlertViewModel and the class itself. A request carrying only the
            // interface's FullName,
            // Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel,
            // matches none of this bucket's nine keys.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel")
            {
                return CreateRegistrations(typeof(CreateNewAlertViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel),typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Grouping.IFollowerGroupsViewModelsFactory")
            {
                return CreateRegistrations(typeof(FollowerGroupsViewModelsFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.Grouping.IFollowerGroupsViewModelsFactory)});
            }
            // Fall-through for bucket 306, reached after all nine comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 307 holds seven entries, including the file's only PerResolve registration. It
        /// follows the same ordered string test as the other buckets.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations307(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.Analytic.IKycStatusAnalyticStringProvider")
            {
                return CreateRegistrations(typeof(KycStatusAnalyticStringProvider), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Tutorial.Daemons.Analytic.IKycStatusAnalyticStringProvider)});
            }
            // BbspTargetFactory is a Singleton with Owned.Internal, unlike the scoped
            // BbspTargetStorage registered in bucket 304.
            if (serviceType.FullName == "Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetFactory")
            {
                return CreateRegistrations(typeof(BbspTargetFactory), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetFactory)});
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IStrategyProviderStatisticRepository")
            {
                return CreateRegistrations(typeof(StrategyProviderStatisticRepository), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.Domain.Copy.StrategyProviders.IStrategyProviderStatisticRepository)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartLocalBooleanOptionViewModel")
            {
                // A PerLifetimeScope view model with Owned.External. It is the only chart option
                // entry in this file, and it is found only through this bucket.
                return CreateRegistrations(typeof(ChartLocalBooleanOptionViewModel), InstanceKind.PerLifetimeScope, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Chart.Options.IChartLocalBooleanOptionViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci.IFibonacciLevelsService")
            {
                return CreateRegistrations(typeof(FibonacciLevelsService), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci.IFibonacciLevelsService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalTabViewModel")
            {
                // Per resolve as its Export, and externally owned: each funds screen has its own (the back stack
                // disposes the one it closes).
                return CreateRegistrations(typeof(WithdrawalTabViewModel), InstanceKind.PerResolve, Owned.External, new Type[]{typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalTabViewModel)});
            }
            // The final key in the file. If it does not match, bucket 307 returns EmptyArray like
            // every other bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingErrorsViewModelValidator")
            {
                return CreateRegistrations(typeof(StartCopyingErrorsViewModelValidator), InstanceKind.Singleton, Owned.Internal, new Type[]{typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingErrorsViewModelValidator)});
            }
            return EmptyArray;
        }
    }
}
