/*
 * Looks up the container registrations for a requested service type by comparing the type's full
 * name with fixed strings, with one lookup method per numbered group. Each GetRegistrations method
 * tests its names in order. On the first exact match it returns what CreateRegistrations builds
 * from four things: an implementation type, an InstanceKind, an Owned flag and the service types
 * listed for that implementation. When nothing matches, it returns EmptyArray. The methods are
 * static, keep no state and never call each other, so a name is found only by the method that
 * lists it.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations
        : ICompileTimeRegistrations
    {
        /// <summary>
        /// Tests five names against serviceType.FullName with string ==, which is an ordinal,
        /// case-sensitive comparison, so only an exact spelling matches. The strings within one
        /// method all differ, so at most one branch can match, and the order of the tests only
        /// changes how many comparisons run. A null serviceType throws NullReferenceException the
        /// first time FullName is read.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations346(Type serviceType)
        {
            // The interface lives under Mobile.ViewModels, while the class registered for it comes
            // from Mobile.Infrastructure.TestInstrumentation. The compiler checks the typeof
            // expressions below but not this string. If the interface is renamed or moved, this
            // string must be updated by hand, or the lookup falls through to EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.TroubleshootingClickCommand.ISendTroubleshootingOnSpecificDeviceRotationsService")
            {
                // Every SingleInstancePerLifetimeScope entry in these methods passes Owned.Yes, as
                // this one does.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.TestInstrumentation.SendTroubleshootingOnSpecificDeviceRotationsService), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.TestTools.TroubleshootingClickCommand.ISendTroubleshootingOnSpecificDeviceRotationsService) });
            }
            // A nested interface would report a FullName with a '+' before its own name. These
            // strings use dots only, so they match only types declared directly in a namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IAutomaticRedirectionFromAutomateTargetProvider")
            {
                // Transient with Owned.No is the pairing most entries in these methods use.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.AutomaticRedirectionFromAutomateTargetProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Services.IAutomaticRedirectionFromAutomateTargetProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountLeveragesValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountLeveragesValueSource), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountLeveragesValueSource) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionMainTabViewModelFactory")
            {
                // Most service arrays here hold a single type. In every array, the first element
                // is the type whose name the enclosing test has just compared.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionMainTabViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionMainTabViewModelFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderTakeProfitViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.MarketOrderTakeProfitViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderTakeProfitViewModelFactory) });
            }
            // Reached when none of the five names matched. FullName is null for a generic type
            // parameter and for constructed types that still contain one. Null never equals these
            // strings, so such types also end here.
            return EmptyArray;
        }

        /// <summary>
        /// Worked example: for typeof(ICurrentWatchlistRepository), FullName is
        /// "Mobile.Domain.Watchlist.ICurrentWatchlistRepository". The first test fails and the
        /// second matches, returning the Singleton registration. Passing
        /// typeof(IBottomMenuContext), which GetRegistrations348 lists, fails all five tests here
        /// and returns EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations347(Type serviceType)
        {
            if (serviceType.FullName == "Core.Tools.Tasks.IBackgroundTaskExecutor")
            {
                // The interface is in Core.Tools.Tasks but the class comes from
                // Core.Tools.Implementation.Tasks. The string has to name where the interface
                // lives, not the class.
                return CreateRegistrations(typeof(global::Core.Tools.Implementation.Tasks.BackgroundTaskExecutor), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Core.Tools.Tasks.IBackgroundTaskExecutor) });
            }
            if (serviceType.FullName == "Mobile.Domain.Watchlist.ICurrentWatchlistRepository")
            {
                // The only InstanceKind.Singleton entry in these methods. It passes Owned.No,
                // unlike the SingleInstancePerLifetimeScope entries, which all pass Owned.Yes.
                return CreateRegistrations(typeof(global::Mobile.Domain.Watchlist.CurrentWatchlistRepository), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.Watchlist.ICurrentWatchlistRepository) });
            }
            if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessTestService")
            {
                // Shares its namespace with the appropriateness score value source tested in
                // GetRegistrations352. The two names sit in different methods, so neither method
                // can return the other's registration.
                return CreateRegistrations(typeof(global::Mobile.Domain.ProfileManagement.KycProfileManagementAppropriatenessTestService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessTestService) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IClosingDealOffsetTranslator")
            {
                // Both translators in this method are transient with Owned.No, even though one
                // interface is under Mobile.Infrastructure.Server.Translators and the other under
                // Mobile.Infrastructure.Translators.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.ClosingDealOffsetTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.Translators.IClosingDealOffsetTranslator) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderTimeWeightedRoiTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Translators.StrategyProviderTimeWeightedRoiTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Translators.IStrategyProviderTimeWeightedRoiTranslator) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// Tests seven names. Two of them, the onboarding ribbon state and the bottom menu context,
        /// use SingleInstancePerLifetimeScope with Owned.Yes. The other five are transient.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations348(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.State.IAggregatedSectionStateCalculator")
            {
                // The only transient entry in these methods that passes Owned.Yes. Every other
                // transient entry passes Owned.No.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.State.AggregatedSectionStateCalculator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Kyc.Sections.State.IAggregatedSectionStateCalculator) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.Persistence.IKycProfileDocumentCommandStorage")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.Persistence.KycProfileDocumentCommandStorage), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.Persistence.IKycProfileDocumentCommandStorage) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ContextWatcher.IRepositoryContextWatcherFactory")
            {
                // An instrumentation factory under Mobile.ViewModels is looked up by the same
                // exact-name test as the trading and account types around it.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Instrumentation.ContextWatcher.RepositoryContextWatcherFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Instrumentation.ContextWatcher.IRepositoryContextWatcherFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnBoardingRibbonStateWithTutorialSupportValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.FluidOnBoardingRibbonStateWithTutorialSupportValueSource), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnBoardingRibbonStateWithTutorialSupportValueSource) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.EquityChart.IEquityChartViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.EquityChart.EquityChartViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.EquityChart.IEquityChartViewModelFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.BottomMenu.IBottomMenuContext")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.BottomMenu.BottomMenuContext), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Apps.BottomMenu.IBottomMenuContext) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.IFilterGroupViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.FilterGroupViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.IFilterGroupViewModelFactory) });
            }
            // Seven failed tests lead here, so an unlisted type costs seven string comparisons
            // before EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// Tests nine names, more than any other method here. The history filter, listed last, and
        /// any unlisted type each cost nine string comparisons before a result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations349(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkAndrewsLevels")
            {
                return CreateRegistrations(typeof(global::Mobile.Domain.Drawings.Pitchfork.Levels.LastEditedPitchforkAndrewsLevels), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkAndrewsLevels) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IAnnualIncomeTranslator")
            {
                // The annual income and employment status translators share a namespace but have
                // separate strings and branches. Each interface is matched on its own, and each
                // gets its own transient registration.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.AnnualIncomeTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.IAnnualIncomeTranslator) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IEmploymentStatusTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.EmploymentStatusTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.IEmploymentStatusTranslator) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductAlgoInfo")
            {
                // The interface and class share the Mobile.Infrastructure.Invite.SponsorProducts
                // namespace. The class is registered per lifetime scope with Owned.Yes.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Invite.SponsorProducts.SponsorProductAlgoInfo), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductAlgoInfo) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceContextAwareWrapperFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.VwapQuoteValueSourceContextAwareWrapperFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceContextAwareWrapperFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.IOrderPipsCalculationService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.OrderPipsCalculationService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Services.IOrderPipsCalculationService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ILotsOrUnitsValueSource")
            {
                // Two view-model-side types in a row use SingleInstancePerLifetimeScope with
                // Owned.Yes: this size-control value source and the drawing coordinates sheet view
                // model below.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SizeControl.LotsOrUnitsValueSource), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Controls.SizeControl.ILotsOrUnitsValueSource) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingCoordinatesSheetViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.DrawingCoordinatesSheetViewModel), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingCoordinatesSheetViewModel) });
            }
            // The only InstanceKind.PerResolve entry in these methods.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModel")
            {
                // The service array lists both the interface and the concrete
                // HistoryFilterViewModel for this one registration. This method itself tests only
                // the interface name. One per screen: shareable as its Export, but one for the app
                // came back disposed from the back stack and stopped the navigation.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel), Core.Container.Attributes.InstanceKind.PerResolve, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// Tests six names. For the margin levels provider, the interface is in Mobile.Domain.Trade
        /// and the class in Mobile.Infrastructure.Margin. Only the Domain name is compared.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations350(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Invite.IShowPartnerTabOnAttributionStatusProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.Domain.Invite.ShowPartnerTabOnAttributionStatusProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.Invite.IShowPartnerTabOnAttributionStatusProvider) });
            }
            // The only SingleForBounded entry in these methods, paired with Owned.No.
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProvidersCache")
            {
                // One for all as its Export: the strategy lists share each provider's instance, so a favourite marked in one
                // list shows in the others.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProvidersCache), Core.Container.Attributes.InstanceKind.SingleForBounded, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProvidersCache) });
            }
            if (serviceType.FullName == "Mobile.Domain.Trade.IDefaultMarginLevelsProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Margin.DefaultMarginLevelsProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.Trade.IDefaultMarginLevelsProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.IIncludableSymbolViewModelFactory")
            {
                // The only registration here whose implementation name ends in Factory and is not
                // transient. Every other factory in these methods is Transient with Owned.No.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.IncludableSymbolViewModelFactory), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.IIncludableSymbolViewModelFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ICreateOrderActionButtonCommandFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrderActionButtonCommandFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ICreateOrderActionButtonCommandFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderTakeProfitViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.ModifyOrderTakeProfitViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderTakeProfitViewModelFactory) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// Tests eight names. The ellipse and vertical-line message strategies have separate
        /// strings and branches, so each strategy interface is matched on its own.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations351(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.Trading.TradingAnalyticMonitor), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.IBrokerGroupItemSelectorViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.BrokerGroupItemSelectorViewModel), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.CreateAccount.IBrokerGroupItemSelectorViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IEllipseMessageStrategy")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.EllipseMessageStrategy), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IEllipseMessageStrategy) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IVerticalLineMessageStrategy")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.VerticalLineMessageStrategy), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IVerticalLineMessageStrategy) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkLevelsService")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkLevelsService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkLevelsService) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModelValidator")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalDemoViewModelValidator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModelValidator) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderRoiCardViewModel")
            {
                // This ROI card view model is registered per lifetime scope with Owned.Yes. The
                // ROI periods list provider from the same namespace is looked up in
                // GetRegistrations352 instead.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderRoiCardViewModel), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderRoiCardViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingFeesViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingFeesViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingFeesViewModelFactory) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// Tests four names, the fewest of these methods. Worked example:
        /// typeof(IRoiPeriodsListProvider) fails three tests and matches the fourth, returning a
        /// transient registration with Owned.No.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations352(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessScoreValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.Domain.ProfileManagement.KycProfileManagementAppropriatenessScoreValueSource), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessScoreValueSource) });
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerFormattedEquityValueSourceFactory")
            {
                // The requested interface is in Mobile.Domain.Copy.Followers.Equity and the
                // factory class in Mobile.Infrastructure.Copy.Followers.Equity. Only the Domain
                // name is compared.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.Equity.FollowerFormattedEquityValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.Copy.Followers.Equity.IFollowerFormattedEquityValueSourceFactory) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewRegularTradeMainTabViewModel")
            {
                // Lists both the interface and the concrete class as services, like the history
                // filter in GetRegistrations349, but with SingleInstancePerLifetimeScope. This
                // method tests only the interface name, so passing it the concrete class type
                // returns EmptyArray.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewRegularTradeMainTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IRoiPeriodsListProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.RoiPeriodsListProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IRoiPeriodsListProvider) });
            }
            return EmptyArray;
        }

        private static SingleThreadComponentRegistration[] GetRegistrations353(Type serviceType)
        {
            if (serviceType.FullName == "Core.Tools.Application.Configuration.IVerboseLoggingProvider")
            {
                // One implementation, VerboseLoggingService, is listed under two service
                // interfaces. This branch matches only the IVerboseLoggingProvider name, so
                // passing this method IVerboseLoggingService returns EmptyArray.
                return CreateRegistrations(typeof(global::Core.Tools.Application.Configuration.VerboseLoggingService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Core.Tools.Application.Configuration.IVerboseLoggingProvider), typeof(global::Core.Tools.Application.Configuration.IVerboseLoggingService) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthPricesComparerFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthPricesComparerFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthPricesComparerFactory) });
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IMaritalStatusQuestionTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.MaritalStatusQuestionTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.IMaritalStatusQuestionTranslator) });
            }
            if (serviceType.FullName == "Mobile.Domain.GuiSettings.IEmbeddedCrossBrokerGuiSettingsStorage")
            {
                // The interface is in Mobile.Domain.GuiSettings, while the storage class comes
                // from Mobile.Infrastructure.Server.GuiSettings.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.GuiSettings.EmbeddedCrossBrokerGuiSettingsStorage), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Domain.GuiSettings.IEmbeddedCrossBrokerGuiSettingsStorage) });
            }
            if (serviceType.FullName == "Mobile.Domain.CId.ICIdConnection")
            {
                // Registered per lifetime scope with Owned.Yes. The interface is in
                // Mobile.Domain.CId and the class in Mobile.Infrastructure.Server.Connections.CId.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.CId.CIdConnection), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.Domain.CId.ICIdConnection) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// Tests six names. The first two are closed generic types, whose FullName includes the
        /// assembly-qualified type argument.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations354(Type serviceType)
        {
            // For typeof(ICIdCloudDomainToProtoTranslator<CIdCloudWatchlist>), FullName is the
            // generic name, a backtick and the arity 1, then the argument's full name with
            // assembly, version, culture and key token in double brackets, exactly as written
            // here. The match therefore holds only while Mobile.Domain reports that version. The
            // typeof in the service array is checked by the compiler and carries no such string.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudDomainToProtoTranslator`1[[Mobile.Domain.CId.Watchlist.CIdCloudWatchlist, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The service array names the same closed generic, with CIdCloudWatchlist as its
                // argument, that the string above spells out.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.CIdCloudWatchlistToProtoTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudDomainToProtoTranslator<global::Mobile.Domain.CId.Watchlist.CIdCloudWatchlist>) });
            }
            // Differs from the previous test only in its type argument, CIdCloudWatchlistOrder.
            // The open ICIdCloudDomainToProtoTranslator<> has a FullName without the bracketed
            // argument, so it matches neither test.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudDomainToProtoTranslator`1[[Mobile.Domain.CId.Watchlist.CIdCloudWatchlistOrder, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The class registered here is named CloudWatchlistOrderToProtoTranslator, while
                // the test above keys on the interface's type argument CIdCloudWatchlistOrder. The
                // lookup compares only the interface string, never the class name.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.CloudWatchlistOrderToProtoTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudDomainToProtoTranslator<global::Mobile.Domain.CId.Watchlist.CIdCloudWatchlistOrder>) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Accounts.ISwitchToLiveAccountProvider")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Accounts.SwitchToLiveAccountProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Services.Accounts.ISwitchToLiveAccountProvider) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IFreeMarginPageViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.BalanceLine.FreeMarginPageViewModel), Core.Container.Attributes.InstanceKind.SingleInstancePerLifetimeScope, Core.Container.Build.Owned.Yes, new Type[] { typeof(global::Mobile.ViewModels.Controls.BalanceLine.IFreeMarginPageViewModel) });
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.DrawingParameterViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterViewModelFactory) });
            }
            // The only entry in these methods whose types come from Mobile.Views. It is matched
            // and registered like any other transient entry.
            if (serviceType.FullName == "Mobile.Views.Drawings.IHorizontalLineRenderer")
            {
                return CreateRegistrations(typeof(global::Mobile.Views.Drawings.HorizontalLineRenderer), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new Type[] { typeof(global::Mobile.Views.Drawings.IHorizontalLineRenderer) });
            }
            // A type outside the six names here gets EmptyArray, as in each method above.
            return EmptyArray;
        }
    }
}
