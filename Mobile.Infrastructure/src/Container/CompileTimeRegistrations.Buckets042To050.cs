/*
 * Resolves a requested service type to its container registrations by comparing the type's full
 * name with fixed string literals. Each numbered method handles its own set of names and reads
 * nothing but its argument. On a match it returns what CreateRegistrations builds from four
 * things: the implementation type, an InstanceKind, an Owned value and the provided types. With no
 * match it returns the shared static EmptyArray. The methods keep no state of their own, so calls
 * can come in any order. The using directives below only let the typeof expressions resolve; the
 * matching itself goes by the literal strings alone.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Tools.Cancellation;
using Core.Tools.Implementation.Threading.Timers.PowerConsuming;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Connection;
using Mobile.Connection.Connection;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Countries;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.Authentication;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Connection.Reconnect;
using Mobile.Infrastructure.Copy.Followers.Account;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Infrastructure.Server.Reconnect;
using Mobile.Infrastructure.Server.Trading;
using Mobile.Infrastructure.Server.Trading.Vwap;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.BalanceLine.MarketSessions;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Files.Compressors;
using Mobile.ViewModels.Settings.Tabs;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Matches serviceType.FullName against literal names, and the first equal literal wins.
        /// The names within one method are all different, so their order has no effect. A literal
        /// must spell the namespace and type name exactly, with '+' before a nested type's name.
        /// After a type is renamed or moved, its old literal no longer matches and the lookup
        /// quietly returns an empty result rather than failing. A null serviceType throws when
        /// FullName is read. A generic type parameter has a null FullName, which equals no literal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations42(System.Type serviceType)
        {
            // Two interfaces named IContextFactory live in different namespaces. Matching on the
            // full name string keeps them apart. This one and its ContextFactory bind through the
            // Mobile.Domain.Context using directive.
            if (serviceType.FullName == "Mobile.Domain.Context.IContextFactory") { return CreateRegistrations(typeof(ContextFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IContextFactory) }); }
            // Written fully qualified because that namespace is not imported. A bare
            // ContextFactory or IContextFactory here would bind to the Mobile.Domain.Context types
            // instead.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.IContextFactory") { return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.ContextFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(Mobile.ViewModels.Symbols.Trade.IContextFactory) }); }
            // The key is the concrete class name, not the interface. The provided types list both
            // IPendingOrderPartiallyFilledNotification and the class, so this single registration
            // names both.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.PendingOrderPartiallyFilledPopupNotification") { return CreateRegistrations(typeof(PendingOrderPartiallyFilledPopupNotification), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IPendingOrderPartiallyFilledNotification), typeof(PendingOrderPartiallyFilledPopupNotification) }); }
            // Keyed by the interface and providing only IMarketSessionInfoService. A request for
            // the concrete MarketSessionInfoService class therefore matches no literal here and
            // gets EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.MarketSessions.IMarketSessionInfoService") { return CreateRegistrations(typeof(MarketSessionInfoService), InstanceKind.Dependency, Owned.External, new[] { typeof(IMarketSessionInfoService) }); }
            // Keyed by the class name, with IRemoveFundsViewModel also listed as provided, the
            // same pattern as PendingOrderPartiallyFilledPopupNotification above; one per screen, as
            // under the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.RemoveFundsViewModel") { return CreateRegistrations(typeof(RemoveFundsViewModel), InstanceKind.PerResolve, Owned.Yes, new[] { typeof(IRemoveFundsViewModel), typeof(RemoveFundsViewModel) }); }
            // No literal matched, so an empty result goes back to the caller. The same applies at
            // the end of every method below.
            return EmptyArray;
        }

        /// <summary>
        /// Uses the same literal matching as GetRegistrations42. Every key in this method is an
        /// interface's full name, and that interface is also the only provided type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations43(System.Type serviceType)
        {
            // Each registration in this group pairs Singleton with Shared and Dependency with
            // External. A new line should keep that pairing.
            if (serviceType.FullName == "Mobile.Domain.ValueSources.IDepositAssetDigitsEagerValueSource") { return CreateRegistrations(typeof(DepositAssetDigitsEagerValueSource), InstanceKind.Dependency, Owned.External, new[] { typeof(IDepositAssetDigitsEagerValueSource) }); }
            // The literal must spell the interface's own namespace. The implementation's namespace
            // does not matter, because typeof resolves CopyAccountsBalanceUpdatingService through
            // whichever imported namespace holds it, and both Mobile.Domain.Copy.Followers.Account
            // and Mobile.Infrastructure.Copy.Followers.Account are imported.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountsBalanceUpdatingService") { return CreateRegistrations(typeof(CopyAccountsBalanceUpdatingService), InstanceKind.Dependency, Owned.External, new[] { typeof(ICopyAccountsBalanceUpdatingService) }); }
            // This literal uses Server.Connections, plural. The using list also imports
            // Mobile.Infrastructure.Connection.BestProxy, singular and without Server. A literal
            // copied from the wrong one of these namespaces would compile and silently return
            // EmptyArray.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.IProxyInfoIpProvider") { return CreateRegistrations(typeof(ProxyInfoIpProvider), InstanceKind.Dependency, Owned.External, new[] { typeof(IProxyInfoIpProvider) }); }
            // Registered as Singleton with Shared, and only the interface is listed as provided. A
            // lookup by the concrete StartupPerformanceTestToolContainerEventsTabViewModel falls
            // through to EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents.IStartupPerformanceTestToolContainerEventsTabViewModel") { return CreateRegistrations(typeof(StartupPerformanceTestToolContainerEventsTabViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IStartupPerformanceTestToolContainerEventsTabViewModel) }); }
            // Factory types in this file use Dependency with External throughout. This one builds
            // sheet view models for full-screen chart drawings.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartDrawingsSheetViewModelFactory") { return CreateRegistrations(typeof(ChartDrawingsSheetViewModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IChartDrawingsSheetViewModelFactory) }); }
            // Unlike the factories, this item view model is registered as Singleton with Shared,
            // the same as ParentAccountSelectorItemViewModel in GetRegistrations48.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items.IBrokerAccountSelectorItemViewModel") { return CreateRegistrations(typeof(BrokerAccountSelectorItemViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IBrokerAccountSelectorItemViewModel) }); }
            // Reached when none of the six literals above equals serviceType.FullName. That
            // includes a null FullName and a closed generic type, whose FullName carries its
            // bracketed type arguments.
            return EmptyArray;
        }

        /// <summary>
        /// Each literal is checked in turn until one matches. A given type matches at most one
        /// literal here, so the nine lines could be reordered without changing any result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations44(System.Type serviceType)
        {
            // Keyed by the ICopyingManagementService interface from the domain layer. A request
            // for its implementation class is not listed here and returns EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementService") { return CreateRegistrations(typeof(CopyingManagementService), InstanceKind.Dependency, Owned.External, new[] { typeof(ICopyingManagementService) }); }
            // Transient as its Export: each settings screen disposes its own provider with the tabs.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.Tabs.ISettingsTabProvider") { return CreateRegistrations(typeof(SettingsTabProvider), InstanceKind.Transient, Owned.Yes, new[] { typeof(ISettingsTabProvider) }); }
            // The formatting service is keyed in the Trading.Formatting sub-namespace, one level
            // below the namespace of the popup notification in GetRegistrations42. The extra
            // segment has to appear in the literal.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting.ITradeCommandFormattingService") { return CreateRegistrations(typeof(TradeCommandFormattingService), InstanceKind.Dependency, Owned.External, new[] { typeof(ITradeCommandFormattingService) }); }
            // Singleton with Shared. Only IPositionDetailsViewModel is provided, so a request by
            // the concrete class name returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IPositionDetailsViewModel") { return CreateRegistrations(typeof(PositionDetailsViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IPositionDetailsViewModel) }); }
            // Singleton with Shared, keyed by IChartSymbolProvider in the Chart.Symbol namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Symbol.IChartSymbolProvider") { return CreateRegistrations(typeof(ChartSymbolProvider), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IChartSymbolProvider) }); }
            // Same namespace as the Fibonacci coordinate factories in GetRegistrations48 and
            // GetRegistrations49, apart from the final segment: Levels here, ChartSheet there.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelsViewModelFactory") { return CreateRegistrations(typeof(DrawingLevelsViewModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IDrawingLevelsViewModelFactory) }); }
            // Another class-name key. MainPositionsTabViewModel is provided as itself and as
            // IMainPositionsTabViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel") { return CreateRegistrations(typeof(MainPositionsTabViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IMainPositionsTabViewModel), typeof(MainPositionsTabViewModel) }); }
            // Keyed by ISymbolDefaultSizeService under Orders.Sizes, with Dependency and External.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISymbolDefaultSizeService") { return CreateRegistrations(typeof(SymbolDefaultSizeService), InstanceKind.Dependency, Owned.External, new[] { typeof(ISymbolDefaultSizeService) }); }
            // The type name speaks of an alert, but the literal follows the namespace the
            // interface actually lives in, CreateOrder.Validation. A literal built from the type
            // name alone would not match.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.ICreateNewAlertContentViewModelValidator") { return CreateRegistrations(typeof(CreateNewAlertContentViewModelValidator), InstanceKind.Singleton, Owned.Shared, new[] { typeof(ICreateNewAlertContentViewModelValidator) }); }
            // For example, a request for typeof(IMainPositionsTabViewModel) ends here with
            // EmptyArray. That interface is only a provided type of the line keyed by
            // MainPositionsTabViewModel, never a key of its own.
            return EmptyArray;
        }

        /// <summary>
        /// Each literal is compared in order, and EmptyArray comes back when none is equal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations45(System.Type serviceType)
        {
            // Keyed by the domain interface ITrendDirectionCalculator, with Dependency and
            // External.
            if (serviceType.FullName == "Mobile.Domain.Symbols.Trend.ITrendDirectionCalculator") { return CreateRegistrations(typeof(TrendDirectionCalculator), InstanceKind.Dependency, Owned.External, new[] { typeof(ITrendDirectionCalculator) }); }
            // Keyed under Server.Trading. The Vwap service in GetRegistrations47 sits one
            // namespace deeper, under Server.Trading.Vwap.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.IProtoExecutionEventErrorExtractor") { return CreateRegistrations(typeof(ProtoExecutionEventErrorExtractor), InstanceKind.Dependency, Owned.External, new[] { typeof(IProtoExecutionEventErrorExtractor) }); }
            // This command and the next one share a namespace and differ only in the last name
            // segment. Each literal therefore selects exactly one of the two Singleton
            // registrations.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMarkMemoryMeasurementEnableCommand") { return CreateRegistrations(typeof(MarkMemoryMeasurementEnableCommand), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IMarkMemoryMeasurementEnableCommand) }); }
            // Singleton with Shared, like the command on the line above.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMemoryReportCommand") { return CreateRegistrations(typeof(MemoryReportCommand), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IMemoryReportCommand) }); }
            // A companion to IChartDrawingsSheetViewModelFactory in GetRegistrations43, keyed in
            // the same FullScreenChart.Sheet namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartPlotTypeSheetViewModelFactory") { return CreateRegistrations(typeof(ChartPlotTypeSheetViewModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IChartPlotTypeSheetViewModelFactory) }); }
            // Keyed by IShapeMovingStrategy in Chart.Drawings.Shapes, with Dependency and
            // External.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.Shapes.IShapeMovingStrategy") { return CreateRegistrations(typeof(ShapeMovingStrategy), InstanceKind.Dependency, Owned.External, new[] { typeof(IShapeMovingStrategy) }); }
            // A factory, so it takes the Dependency and External pair used for factories elsewhere
            // in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementItemViewModelFactory") { return CreateRegistrations(typeof(EmailStatementItemViewModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IEmailStatementItemViewModelFactory) }); }
            // Returned when none of the seven literals above matches.
            return EmptyArray;
        }

        /// <summary>
        /// Only four names are handled here. Anything else, including a type whose FullName is
        /// null, reaches EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations46(System.Type serviceType)
        {
            // The key and the provided type are the same single interface. Most lines follow this
            // shape, unlike the multi-type entries above.
            if (serviceType.FullName == "Core.Tools.Cancellation.IPrivateCancellationToken") { return CreateRegistrations(typeof(PrivateCancellationToken), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IPrivateCancellationToken) }); }
            // This literal uses Server.Connection, singular, while the BestProxy keys in
            // GetRegistrations43 and GetRegistrations50 use Server.Connections, plural. Each has
            // to be copied exactly as its namespace is spelled.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedDemoAccountPromiseFactory") { return CreateRegistrations(typeof(CreateDefaultLinkedDemoAccountPromiseFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(ICreateDefaultLinkedDemoAccountPromiseFactory) }); }
            // Keyed by the triangle rendering model factory interface, with Dependency and
            // External.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITriangleRenderingModelFactory") { return CreateRegistrations(typeof(TriangleRenderingModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(ITriangleRenderingModelFactory) }); }
            // A test tool command, registered as Singleton with Shared like the memory commands in
            // GetRegistrations45.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IInvalidateAuthTokenTestToolCommand") { return CreateRegistrations(typeof(InvalidateAuthTokenTestToolCommand), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IInvalidateAuthTokenTestToolCommand) }); }
            // Returned when none of the four literals above matches.
            return EmptyArray;
        }

        /// <summary>
        /// Worked example: for typeof(IDesiredVwapCalculationService), FullName is
        /// "Mobile.Infrastructure.Server.Trading.Vwap.IDesiredVwapCalculationService". The first
        /// two comparisons fail, the third is equal, and its registration built from
        /// DesiredVwapCalculationServiceProvider is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations47(System.Type serviceType)
        {
            // Requested as IPowerConsumingMainThreadTimer, but the provided types also include
            // IDispatcherTimer. IDispatcherTimer comes first in the array, so keep it there if
            // anything reads the list in order.
            if (serviceType.FullName == "Core.Tools.Threading.Timers.PowerConsuming.IPowerConsumingMainThreadTimer") { return CreateRegistrations(typeof(PowerConsumingMainThreadTimer), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IDispatcherTimer), typeof(IPowerConsumingMainThreadTimer) }); }
            // The namespace here is just Mobile.Connection. A literal starting with
            // Mobile.Infrastructure.Connection, which is also imported, would not match this
            // interface.
            if (serviceType.FullName == "Mobile.Connection.IMemoryStreamService") { return CreateRegistrations(typeof(MemoryStreamService), InstanceKind.Dependency, Owned.External, new[] { typeof(IMemoryStreamService) }); }
            // The implementation is DesiredVwapCalculationServiceProvider, whose name does not
            // mirror the service. Both the key and the provided type remain
            // IDesiredVwapCalculationService.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.Vwap.IDesiredVwapCalculationService") { return CreateRegistrations(typeof(DesiredVwapCalculationServiceProvider), InstanceKind.Dependency, Owned.External, new[] { typeof(IDesiredVwapCalculationService) }); }
            // Returned when none of the three literals above matches.
            return EmptyArray;
        }

        /// <summary>
        /// Six independent comparisons, each ending the method on the first match. A type that
        /// matches none of them gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations48(System.Type serviceType)
        {
            // A domain-layer migrator, registered with Dependency and External.
            if (serviceType.FullName == "Mobile.Domain.User.ILastLoggedUserMementoMigrator") { return CreateRegistrations(typeof(LastLoggedUserMementoMigrator), InstanceKind.Dependency, Owned.External, new[] { typeof(ILastLoggedUserMementoMigrator) }); }
            // One for the app as its Export: the instances share the memento, so only the first to see a
            // new login raised LoginChanged, and the others' account selectors kept the old account.
            if (serviceType.FullName == "Mobile.ViewModels.Services.ILastLoggedInUserInformationService") { return CreateRegistrations(typeof(LastLoggedInUserInformationService), InstanceKind.Singleton, Owned.Shared, new[] { typeof(ILastLoggedInUserInformationService) }); }
            // One of the UI-thread drawing message strategies. IRectangleMessageStrategy, in the
            // same namespace, is keyed in GetRegistrations50.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IArrowLineMessageStrategy") { return CreateRegistrations(typeof(ArrowLineMessageStrategy), InstanceKind.Dependency, Owned.External, new[] { typeof(IArrowLineMessageStrategy) }); }
            // The fan factory here and the arc factory in GetRegistrations49 differ only in the
            // word Fan or Arc, so each literal selects a single implementation.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciFanCoordinateParametersFactory") { return CreateRegistrations(typeof(FibonacciFanCoordinateParametersFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IFibonacciFanCoordinateParametersFactory) }); }
            // Singleton with Shared, matching IBrokerAccountSelectorItemViewModel in
            // GetRegistrations43.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items.IParentAccountSelectorItemViewModel") { return CreateRegistrations(typeof(ParentAccountSelectorItemViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IParentAccountSelectorItemViewModel) }); }
            // Keyed by IFilterOptionFactory under Blotter.Filter.Options, with Dependency and
            // External.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.Options.IFilterOptionFactory") { return CreateRegistrations(typeof(FilterOptionFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IFilterOptionFactory) }); }
            // Returned when none of the six literals above matches.
            return EmptyArray;
        }

        /// <summary>
        /// The first entry is written with braces over several lines and the rest on one line each.
        /// Both forms compare and return in the same way.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations49(System.Type serviceType)
        {
            // The namespace Mobile.ViewModels.Controls.Protections is not among the using
            // directives, so the call below cannot use short names.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IStopLossBuySellPriceValidator")
            {
                // Every name carries global::, so it resolves from the root namespace whatever the
                // enclosing namespaces contain. The single provided type is passed on its own
                // rather than wrapped in new[], and Owned.No is used.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.StopLossBuySellPriceValidator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Controls.Protections.IStopLossBuySellPriceValidator));
            }

            // A tutorial state keyed under Mobile.Domain, registered as Singleton with Shared.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinancialMarketIsNowClosedTutorialState") { return CreateRegistrations(typeof(FinancialMarketIsNowClosedTutorialState), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IFinancialMarketIsNowClosedTutorialState) }); }
            // MobileReconnectionService is registered for IReconnectionService. The key is still
            // the interface's full name, so renaming the class does not change this literal.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Reconnect.IReconnectionService") { return CreateRegistrations(typeof(MobileReconnectionService), InstanceKind.Dependency, Owned.External, new[] { typeof(IReconnectionService) }); }
            // Singleton with Shared, keyed by the forgot-password dialog view model interface.
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.ForgotPasswordDialog.IForgotPasswordDialogViewModel") { return CreateRegistrations(typeof(ForgotPasswordDialogViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IForgotPasswordDialogViewModel) }); }
            // Keyed by ITopRightButtonsViewModel under Controls.ActionBar, with Singleton and
            // Shared.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionBar.ITopRightButtonsViewModel") { return CreateRegistrations(typeof(TopRightButtonsViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(ITopRightButtonsViewModel) }); }
            // Singleton with Shared, keyed in the UIThreadDrawings namespace itself rather than
            // its MessageStrategies sub-namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IDrawingPlacementSynchronizationService") { return CreateRegistrations(typeof(DrawingPlacementSynchronizationService), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IDrawingPlacementSynchronizationService) }); }
            // Keyed in the same ChartSheet namespace as the fan factory in GetRegistrations48.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciArcCoordinateParametersFactory") { return CreateRegistrations(typeof(FibonacciArcCoordinateParametersFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(IFibonacciArcCoordinateParametersFactory) }); }
            // A factory under CreateOrder.Pending, with Dependency and External.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.ICanExecutePendingOrderCalculatorFactory") { return CreateRegistrations(typeof(CanExecutePendingOrderCalculatorFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(ICanExecutePendingOrderCalculatorFactory) }); }
            // Returned when none of the eight literals above matches.
            return EmptyArray;
        }

        /// <summary>
        /// Seven literal comparisons. The first equal one decides the result, and EmptyArray comes
        /// back when none is equal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations50(System.Type serviceType)
        {
            // Keyed by the domain ICountryService, with Dependency and External.
            if (serviceType.FullName == "Mobile.Domain.Countries.ICountryService") { return CreateRegistrations(typeof(CountryService), InstanceKind.Dependency, Owned.External, new[] { typeof(ICountryService) }); }
            // NewBpaFakeProxyLatencyMeasurer is the implementation and IFakeProxyLatencyMeasurer
            // is both the key and the only provided type.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Measure.IFakeProxyLatencyMeasurer") { return CreateRegistrations(typeof(NewBpaFakeProxyLatencyMeasurer), InstanceKind.Dependency, Owned.External, new[] { typeof(IFakeProxyLatencyMeasurer) }); }
            // The implementation name carries a Mobile prefix that the interface does not. Only
            // the interface name goes in the literal.
            if (serviceType.FullName == "Mobile.Connection.Connection.IClientIdentifierProvider") { return CreateRegistrations(typeof(MobileClientIdentifierProvider), InstanceKind.Dependency, Owned.External, new[] { typeof(IClientIdentifierProvider) }); }
            // Keyed under Mobile.Domain.CId.Authentication. The account-creation factory in
            // GetRegistrations46 spells CId the same way, but under Server.Connection.
            if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ITechDataBuilder") { return CreateRegistrations(typeof(TechDataBuilder), InstanceKind.Dependency, Owned.External, new[] { typeof(ITechDataBuilder) }); }
            // Keyed by IDummyFileCompressor under Services.Files.Compressors, with Dependency and
            // External.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Compressors.IDummyFileCompressor") { return CreateRegistrations(typeof(DummyFileCompressor), InstanceKind.Dependency, Owned.External, new[] { typeof(IDummyFileCompressor) }); }
            // The rectangle counterpart of IArrowLineMessageStrategy in GetRegistrations48, keyed
            // in the same MessageStrategies namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IRectangleMessageStrategy") { return CreateRegistrations(typeof(RectangleMessageStrategy), InstanceKind.Dependency, Owned.External, new[] { typeof(IRectangleMessageStrategy) }); }
            // Singleton with Shared, keyed by the market depth trading availability view model
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthTradingAvailabilityViewModel") { return CreateRegistrations(typeof(MarketDepthTradingAvailabilityViewModel), InstanceKind.Singleton, Owned.Shared, new[] { typeof(IMarketDepthTradingAvailabilityViewModel) }); }
            // Returned when none of the seven literals above matches.
            return EmptyArray;
        }
    }
}
