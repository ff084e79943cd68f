/*
 * Maps a requested service type to its component registrations by comparing the type's full name
 * with fixed strings, spread over ten numbered static methods. Each method tests its names one
 * after another and, on the first match, passes CreateRegistrations the implementation type, an
 * InstanceKind, an Owned flag and the service types that registration answers for. When no name
 * matches, it returns the shared EmptyArray. The methods keep no state and call nothing but
 * CreateRegistrations, so the order in which they are called does not matter. In every entry here,
 * Singleton is paired with Owned.No and every other kind with Owned.Yes.
 */
namespace Mobile.Infrastructure.Container
{
    using System;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// The argument must not be null, because FullName is read without a check and a null Type
        /// would throw NullReferenceException on the first comparison. String == in C# is ordinal
        /// and case-sensitive, so a name that differs only in letter case falls through every test
        /// to EmptyArray. All seven tests here compare distinct literals, so their order affects
        /// only how many comparisons run, not which registration comes back.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations423(Type serviceType)
        {
            // TotalMarginMonitor sits in Mobile.Domain.Trading, while the interface it serves is
            // one namespace deeper, in Positions. The implementation is never derived from the
            // matched name. Each literal, its implementation typeof and its service typeof are
            // written out separately and have to be kept in step by hand.
            if (serviceType.FullName == "Mobile.Domain.Trading.Positions.IMarginMonitor")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Trading.TotalMarginMonitor),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Trading.Positions.IMarginMonitor)
                    });
            // The interface belongs to the view-model layer and its implementation to
            // Infrastructure. Only the interface's full name is tested, so a request for the
            // concrete BlotterErrorDaemon type matches nothing here and ends at EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.IBlotterErrorDaemon")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Blotter.Services.BlotterErrorDaemon),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.Blotter.IBlotterErrorDaemon)
                    });
            // The literal is the same full name as the service typeof in the array. If the
            // interface is renamed, the typeof follows the rename but this string does not, and
            // the entry would quietly stop matching.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemEqualer")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Blotter.Items.BlotterItemEqualer),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Blotter.Items.IBlotterItemEqualer)
                    });
            // This is the first ContainerControlledLifetime entry in these methods. Like every
            // other non-Singleton kind here, it is passed Owned.Yes, while Singleton entries get
            // Owned.No. Changing one of the two arguments without the other breaks a pairing that
            // every entry in this file keeps.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.IStartupPerformanceTestToolCriticalEventsTabViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.StartupPerformanceTestToolCriticalEventsTabViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents.IStartupPerformanceTestToolCriticalEventsTabViewModel)
                    });
            // This validator is registered ContainerControlledLifetime with Owned.Yes, the same
            // pair used for the view models in this method. It does not get the Singleton and
            // Owned.No pair used for most services.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.MarketRange.ISlippageInPipsValidator")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.Base.MarketRange.SlippageInPipsValidator),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Controls.Base.MarketRange.ISlippageInPipsValidator)
                    });
            // This provider is a Singleton, while the spot provider in the next method uses
            // ContainerControlledLifetime. Two providers with similar names can still get
            // different lifetimes, so the kind has to be read from each entry.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IIndicatorPanelMinMaxProvider")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Services.IndicatorPanelMinMaxProvider),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Services.IIndicatorPanelMinMaxProvider)
                    });
            // This is the last name tested in this method. A request for it costs six failed
            // string comparisons before it matches.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.ILeverageChangeRequestMenuItemViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.LeverageChangeRequestMenuItemViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.ILeverageChangeRequestMenuItemViewModel)
                    });
            // Reached only when none of the seven literals equals the name. A Type whose FullName
            // is null, such as a generic type parameter, also ends here, because null never equals
            // a string literal.
            return EmptyArray;
        }

        /// <summary>
        /// Example: for typeof(ISpotMinMaxProvider), FullName is compared with the first three
        /// names and fails each. It then matches the fourth test and returns a
        /// ContainerControlledLifetime, Owned.Yes registration for SpotMinMaxProvider. The fifth
        /// name is never examined.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations424(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Copy.History.ICopyDealTranslator")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Repositories.Copy.History.CopyDealTranslator),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.Repositories.Copy.History.ICopyDealTranslator)
                    });
            // This is a Singleton factory registered only under its interface, so every request
            // for IChartSourceFactory resolves through this one entry.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.IChartSourceFactory")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.ChartSource.ChartSourceFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.ChartSource.IChartSourceFactory)
                    });
            // The implementation name adds a Mobile prefix that the interface name lacks. This is
            // one of several entries where the two names differ, so neither can be worked out from
            // the other.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IApplicationThemePropertyProvider")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.MobileApplicationThemePropertyProvider),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IApplicationThemePropertyProvider)
                    });
            // This is the only non-Singleton entry in this method. It is
            // ContainerControlledLifetime with Owned.Yes, in line with every other non-Singleton
            // entry in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.ISpotMinMaxProvider")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Services.SpotMinMaxProvider),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Services.ISpotMinMaxProvider)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange.IDailyChangeValueSourceViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange.DailyChangeValueSourceViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange.IDailyChangeValueSourceViewModelFactory)
                    });
            // For every name not listed in the five tests above, this method returns the same
            // EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// This method has five entries. The first four are Singletons and the last is a
        /// ContainerControlledLifetime take-profit prototype.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations425(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.IParentAccountCheckingService")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Copy.Followers.Account.ParentAccountCheckingService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Copy.Followers.Account.IParentAccountCheckingService)
                    });
            // None of these literals contains a '+', which is the form FullName uses for nested
            // types. A nested interface with the same simple name would therefore never match.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ISymbolDescriptionTranslator")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Translators.SymbolDescriptionTranslator),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.Translators.ISymbolDescriptionTranslator)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRangeTabViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorRangeTabViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRangeTabViewModelFactory)
                    });
            // Factories in these methods are registered as Singleton with Owned.No, and this
            // order-tab factory follows the same pattern.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.NewStopPendingOrderTabViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop.INewStopPendingOrderTabViewModelFactory)
                    });
            // This is the only entry in this method registered ContainerControlledLifetime with
            // Owned.Yes. It is tested last, after four Singleton factories and services.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.IPositionPrototypeTakeProfit")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.PositionPrototypeTakeProfit),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.IPositionPrototypeTakeProfit)
                    });
            // Falls through to EmptyArray when none of the five names matches.
            return EmptyArray;
        }

        /// <summary>
        /// This method has four entries. Only the first, the test-tools view model, is
        /// ContainerControlledLifetime; the other three are Singletons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations426(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.ITestToolsViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.TestTools.TestToolsViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.TestTools.ITestToolsViewModel)
                    });
            // This interaction strategy is a Singleton. The Fibonacci strategies in later methods
            // use the same kind.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelFrameInteractionStrategy")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.EquidistantPriceChannelFrameInteractionStrategy),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelFrameInteractionStrategy)
                    });
            // None of these literals carries generic arguments. The FullName of a closed generic
            // type includes its bracketed type arguments, so a generic service type can never
            // match an entry here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications.IStartCopyingNotificationsFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications.StartCopyingNotificationsFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications.IStartCopyingNotificationsFactory)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.BlotterAutochartistDetailsViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IBlotterAutochartistDetailsViewModelFactory)
                    });
            // Reached after all four comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// This method has seven entries. The last one is written in a different call form from the
        /// rest.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations427(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.IDrawingJsonFactory")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Drawings.DrawingJsonFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Drawings.IDrawingJsonFactory)
                    });
            // The interface sits in Mobile.Connection and its implementation in the Implementation
            // namespace below it, under a name that says Protobuf rather than Proto. It is
            // ContainerControlledLifetime with Owned.Yes.
            if (serviceType.FullName == "Mobile.Connection.IProtoMessageMapper")
                return CreateRegistrations(
                    typeof(Mobile.Connection.Implementation.ProtobufMessageMapper),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.Connection.IProtoMessageMapper)
                    });
            // A Domain interface is served by a repository class in Infrastructure's server
            // namespace. The cross-layer mapping exists only in this entry.
            if (serviceType.FullName == "Mobile.Domain.Partner.IIntroducedTradersRepository")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTradersRepository),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Partner.IIntroducedTradersRepository)
                    });
            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.IUniversalDeepLinkParser")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.UniversalDeepLinkParser),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.IUniversalDeepLinkParser)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.ITradeSideContextFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Targets.Common.TradeSideContextFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Targets.Common.ITradeSideContextFactory)
                    });
            // The class registered here is named as a provider, yet it is given only under
            // ITabletFullScreenChartContext. A request for the provider's own type name does not
            // match.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Tablet.ITabletFullScreenChartContext")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Tablet.TabletFullScreenChartContextProvider),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Tablet.ITabletFullScreenChartContext)
                    });
            // This entry is written on one line with global::-qualified names. It passes the
            // single service type directly instead of inside an array, so CreateRegistrations has
            // to accept that form as well. Its kind is FactoryImplicit, which appears nowhere else
            // in these methods, and it is paired with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Withdrawal.IWithdrawalItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Withdrawal.WithdrawalItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Withdrawal.IWithdrawalItemViewModel));
            // Falls through to EmptyArray when none of the seven names matches.
            return EmptyArray;
        }

        /// <summary>
        /// This is the largest method here, with ten entries. A request for the last name costs
        /// nine failed comparisons before it matches.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations428(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Protection.IPriceCalculationService")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Protection.PriceCalculationService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Protection.IPriceCalculationService)
                    });
            // A view-model-layer interface is implemented by a class in Infrastructure.Threading.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Threading.ICurrentThreadIdProvider")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Threading.CurrentThreadIdProvider),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Instrumentation.Threading.ICurrentThreadIdProvider)
                    });
            // The test matches only the changer's name, yet the registration lists two service
            // types, the reader and the changer, for the one CopyActiveStatusService. A request
            // whose FullName is the reader interface does not match this test and goes on to the
            // later ones in this method.
            if (serviceType.FullName == "Mobile.Domain.Copy.ICopyActiveStatusChanger")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Copy.CopyActiveStatusService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Copy.ICopyActiveStatusReader),
                        typeof(Mobile.Domain.Copy.ICopyActiveStatusChanger)
                    });
            // The implementation lives under Mobile.Infrastructure.CId.Chat. It is
            // ContainerControlledLifetime with Owned.Yes, unlike the Singleton services around it.
            if (serviceType.FullName == "Mobile.Domain.Chat.IChatUnreadMessageCountValueSource")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.CId.Chat.ChatUnreadMessageCountValueSource),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.Domain.Chat.IChatUnreadMessageCountValueSource)
                    });
            if (serviceType.FullName == "Mobile.Domain.Application.ILogoutService")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Application.LogoutService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Application.ILogoutService)
                    });
            // This is a Singleton factory for alert view-model collections, registered only under
            // its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.Alerts.IPushAndEmailAlertViewModelCollectionFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Settings.Alerts.PushAndEmailAlertViewModelCollectionFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Settings.Alerts.IPushAndEmailAlertViewModelCollectionFactory)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalanceLineVisibilityService")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.BalanceLine.BalanceLineVisibilityService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Controls.BalanceLine.IBalanceLineVisibilityService)
                    });
            // A Singleton, matching the other drawing interaction strategy registered in the
            // previous method.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.IFibonacciTimezonesInteractionStrategy")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.FibonacciTimezonesInteractionStrategy),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.IFibonacciTimezonesInteractionStrategy)
                    });
            // The watchlist view model uses ContainerControlledLifetime. The funds withdrawal view
            // model tested next uses PerResolve, so neighbouring view models in the same method do
            // not share a lifetime.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistViewModel)
                    });
            // Per resolve as its Export: each funds screen has its own (the back stack disposes the one it closes).
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalLiveViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.WithdrawalLiveViewModel),
                    InstanceKind.PerResolve,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalLiveViewModel)
                    });
            // Reached only after all ten comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the widest spread of kinds in one place: Singleton,
        /// ContainerControlledLifetime, Required and PerResolve, each with the Owned flag that this
        /// file pairs with it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations429(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.LimitedCapacity.ILimitedCapacityRepositoryItemsFactory")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Repositories.Collections.LimitedCapacity.LimitedCapacityRepositoryItemsFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Repositories.Collections.LimitedCapacity.ILimitedCapacityRepositoryItemsFactory)
                    });
            // This initializer is registered as a Singleton with Owned.No under its Persistence
            // interface.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.ICurrentCultureServiceInitializer")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Persistence.CurrentCultureServiceInitializer),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Persistence.ICurrentCultureServiceInitializer)
                    });
            // This range validator is ContainerControlledLifetime with Owned.Yes, the same pair
            // given to the slippage validator in the first method.
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.ITakeProfitPipsRangeValidator")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Validation.Protection.TakeProfitPipsRangeValidator),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Validation.Protection.ITakeProfitPipsRangeValidator)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.IChartSheetPendingOrderViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Symbols.Trade.ChartSheetPendingOrderViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Symbols.Trade.IChartSheetPendingOrderViewModelFactory)
                    });
            // Creating a cross-broker account gets a fresh view model each time, as its Export (the
            // back stack disposes the screen it closes).
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.ICreateCrossBrokerAccountViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.CreateAccount.CreateCrossBrokerAccountViewModel),
                    InstanceKind.Required,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.CreateAccount.ICreateCrossBrokerAccountViewModel)
                    });
            // This coordinate calculator is a Singleton. It is tested before the concrete
            // BlotterAppViewModel entry.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelCoordinatesCalculator")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.FibonacciFanLevelCoordinatesCalculator),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelCoordinatesCalculator)
                    });
            // BlotterAppViewModel is registered under its own concrete type with no interface, so
            // it can only be resolved by that exact class name. One per screen as its Export (owned
            // by the Blotter screen's scope, which no container here opens): the back stack disposes
            // the screen it closes, so a shared one came back disposed and the navigation stopped.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel),
                    InstanceKind.PerResolve,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel)
                    });
            // This is the only entry in these methods whose types sit in the Mobile.Views
            // namespace. It is a Singleton, tested after eight other names.
            if (serviceType.FullName == "Mobile.Views.Drawings.IThreePointsLineRenderer")
                return CreateRegistrations(
                    typeof(Mobile.Views.Drawings.ThreePointsLineRenderer),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Views.Drawings.IThreePointsLineRenderer)
                    });
            // Falls through to EmptyArray when none of the eight names matches.
            return EmptyArray;
        }

        /// <summary>
        /// This method has five entries: two Singletons, two ContainerControlledLifetime view
        /// models and one PerDependency toolbar item.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations430(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.ISymbolRepositoryEventSource")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Repositories.Symbols.SymbolRepositoryEventSource),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Symbols.ISymbolRepositoryEventSource)
                    });
            // This factory sits under Mobile.Infrastructure.Server.Connection.CId. The odd segment
            // is used as it stands, and the literal must repeat it exactly for the match to
            // succeed.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.IGeoIpLiveAccountParametersFactory")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.GeoIpLiveAccountParametersFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.IGeoIpLiveAccountParametersFactory)
                    });
            // The page view model lives in the BalanceLine namespace even though its name mentions
            // trading sessions. Both the literal and the typeof use that namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.ITradingSessionsPageViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.BalanceLine.TradingSessionsPageViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Controls.BalanceLine.ITradingSessionsPageViewModel)
                    });
            // This toolbar item view model is ContainerControlledLifetime. The history tab toolbar
            // item tested next is PerDependency.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.IDetailsPanelToggleFullScreenToolbarItemViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.DetailsPanelToggleFullScreenToolbarItemViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.IDetailsPanelToggleFullScreenToolbarItemViewModel)
                    });
            // One per dependency as its Export: each history tab's toolbar disposes its own.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IMainHistoryTabViewModelMenuToolbarItem")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.MainHistoryTabViewModelMenuToolbarItem),
                    InstanceKind.PerDependency,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IMainHistoryTabViewModelMenuToolbarItem)
                    });
            // Reached only after all five comparisons fail.
            return EmptyArray;
        }

        /// <summary>
        /// The smallest method here, with only two entries, so an unknown name costs two
        /// comparisons before EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations431(Type serviceType)
        {
            // The odd CId prefix on both types is used as it stands. This translator is a
            // Singleton with Owned.No.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.PersistingMechanism.Users.ICIdTraderAccountMementoTranslator")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.PersistingMechanism.Users.CIdTraderAccountMementoTranslator),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.PersistingMechanism.Users.ICIdTraderAccountMementoTranslator)
                    });
            // This group view model is ContainerControlledLifetime with Owned.Yes. It is the last
            // test before the fall-through.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IIndicatorGroupViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.IndicatorList.IndicatorGroupViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.IndicatorList.IIndicatorGroupViewModel)
                    });
            return EmptyArray;
        }

        /// <summary>
        /// This method has eight entries. Singleton services and factories alternate with
        /// ContainerControlledLifetime view models and validators.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations432(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Exchangers.IDepositDeferExchangerFactory")
                return CreateRegistrations(
                    typeof(Mobile.Domain.Exchangers.DepositDeferExchangerFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Domain.Exchangers.IDepositDeferExchangerFactory)
                    });
            // This storage is registered as a Singleton with Owned.No under its interface in the
            // Server.Symbol namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.LightSymbols.ILightSymbolStorage")
                return CreateRegistrations(
                    typeof(Mobile.Infrastructure.Server.Symbol.LightSymbols.LightSymbolStorage),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.Infrastructure.Server.Symbol.LightSymbols.ILightSymbolStorage)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Services.Leverage.ILeverageChangeRequestService")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Services.Leverage.LeverageChangeRequestService),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Services.Leverage.ILeverageChangeRequestService)
                    });
            // This referral view model is ContainerControlledLifetime with Owned.Yes, unlike the
            // Singleton leverage service tested just before it.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralVolumeViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralVolumeViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralVolumeViewModel)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.ISizeFormatter")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Instrumentation.Formatting.SizeFormatter),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Instrumentation.Formatting.ISizeFormatter)
                    });
            // This validator is ContainerControlledLifetime with Owned.Yes, the same pair as the
            // formatter's neighbouring view models rather than the Singleton formatter above.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.IPredefinedSizeValidator")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Controls.SizeControl.PredefinedSizeValidator),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Controls.SizeControl.IPredefinedSizeValidator)
                    });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodFooterViewModelFactory")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodFooterViewModelFactory),
                    InstanceKind.Singleton,
                    Owned.No,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodFooterViewModelFactory)
                    });
            // This is the last entry in this method. The chart data source is
            // ContainerControlledLifetime with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.DataSource.IMobileUIThreadChartDataSource")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Chart.DataSource.MobileUIThreadChartDataSource),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Chart.DataSource.IMobileUIThreadChartDataSource)
                    });
            // For any name not among the eight above, including a null FullName, this method
            // returns the shared EmptyArray.
            return EmptyArray;
        }
    }
}
