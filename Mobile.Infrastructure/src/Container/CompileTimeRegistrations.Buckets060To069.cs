/*
 * Looks up the registrations for a requested service type in ten bucket methods, numbered 60 to
 * 69, of this partial class. Each method compares serviceType.FullName with a fixed list of
 * strings, one at a time. On the first equal string it returns the result of CreateRegistrations,
 * called with an implementation type, an InstanceKind, an Owned value and an array of the service
 * types that implementation is registered under. When no string matches, the method returns
 * EmptyArray. The methods keep no state of their own and do not depend on each other, so they can
 * be called in any order and repeated calls with the same type give the same branch.
 */
using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Chart;
using Mobile.Infrastructure.Server.ChartSource.Ticks;
using Mobile.Infrastructure.Server.ChartSource;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Infrastructure.Chart.Workspace;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Server.Trendbars;
using Mobile.Infrastructure.Analytic.EventSources;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.Domain.ProfileManagement;
using Mobile.Infrastructure.Server.ProfileManagement;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Server.Trading.Protection;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Analytic.Monitors.Copy;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector;
using Mobile.Domain.Repositories.Collections.Sorting;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Server.Repositories.Positions;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Services.Photo;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.Infrastructure.Automate;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.Views.Drawings;
using Mobile.ViewModels.Instrumentation.ThreadZone;
using Mobile.Infrastructure.Tutorial;
using Mobile.ViewModels.ValueSources;
using Mobile.Infrastructure.Deals;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.Infrastructure.Server;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Connection;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Server.Repositories.Deals;
using Mobile.ViewModels.Chart.LazyLoading;
using Mobile.Infrastructure.Symbols;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Symbols;
using Core.Container.Registry;
using Core.Container.Build;
using Core.Container.Attributes;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;
using Mobile.ViewModels.Apps.Menu.Items.Copy;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Each GetRegistrationsNN method handles one bucket of service types, tested in order by
		/// exact FullName comparison. The first match returns its registrations. A type that is in
		/// no check of this bucket gets EmptyArray, never null, so callers can test the length
		/// without a null check.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations60(Type serviceType)
		{
			// The expected string is the FullName of a closed generic type, so the type argument
			// appears inside double brackets with its assembly name, version, culture and public
			// key token. The match therefore also depends on IPosition staying in the
			// Mobile.Domain assembly at version 5.0.0.0. If either changes, this comparison is
			// false and the request falls through to EmptyArray, while the typeof in the array
			// still compiles.
			if (serviceType.FullName == "Mobile.Domain.Repositories.IRepositoryForContextWatcher`1[[Mobile.Domain.Trading.Positions.IPosition, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// One shared PositionRepository is registered under both IPositionRepository and
				// IRepositoryForContextWatcher<IPosition>, so the two service types are expected
				// to resolve to the same instance. Splitting this into two registrations would
				// give the context watcher a different repository from the one the rest of the app
				// uses.
				return CreateRegistrations(typeof(PositionRepository), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IPositionRepository), typeof(IRepositoryForContextWatcher<IPosition>)});
			}
			// In each branch, the first argument is the class and the array lists the service
			// types it is registered under. Nothing checks that the class implements the requested
			// interface other than the compiler's check that each typeof names an existing type.
			if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IKycSettingsProvider")
			{
				// typeof(KycSettingsProvider) uses a short name resolved through the using
				// directives at the top of the file. If two imported namespaces held a type with
				// this name, the typeof would fail to compile as ambiguous. The string on the
				// check above is never checked by the compiler.
				return CreateRegistrations(typeof(KycSettingsProvider), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IKycSettingsProvider)});
			}
			// The == operator on strings is an ordinal, case-sensitive comparison. For example, a
			// request whose FullName were "Mobile.Domain.chart.IGetTickDataViaTcpProvider" would
			// not match this check, and the method would return EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Chart.IGetTickDataViaTcpProvider")
			{
				// AutoScope with Owned.Self pairs a scoped or per-request instance with ownership
				// by the instance itself, not the container. Every AutoScope entry in these
				// methods uses Owned.Self, and every SingleInstance entry uses Owned.Container.
				// Keep each pair together when changing an entry.
				return CreateRegistrations(typeof(GetTickDataViaTcpProvider), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IGetTickDataViaTcpProvider)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.IUIThreadTutorialAvailabilityValueSource")
			{
				return CreateRegistrations(typeof(UIThreadTutorialAvailabilityValueSource), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IUIThreadTutorialAvailabilityValueSource)});
			}
			// Each matching branch returns at once, so one call makes at most one
			// CreateRegistrations call. Later checks are never evaluated after a match.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Trendbars.ITrendBarsCachePathService")
			{
				return CreateRegistrations(typeof(TrendBarsCachePathService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ITrendBarsCachePathService)});
			}
			// The interface lives deep under the DealDetails cards namespace while its checks sit
			// beside infrastructure services. Buckets here are not grouped by namespace, so the
			// namespace does not tell which bucket holds a type.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IGetHistoricalTrendBarsFromServerService")
			{
				return CreateRegistrations(typeof(GetHistoricalTrendBarsFromServerService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IGetHistoricalTrendBarsFromServerService)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoFinder")
			{
				return CreateRegistrations(typeof(AlgoFinder), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IAlgoFinder)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.Events.IKycScreenSubmittedEventSource")
			{
				return CreateRegistrations(typeof(KycScreenSubmittedEventSource), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IKycScreenSubmittedEventSource)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabCollectionFactory")
			{
				return CreateRegistrations(typeof(PeriodSelectorTabCollectionFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IPeriodSelectorTabCollectionFactory)});
			}
			// This is the last check in bucket 60. Because every string in the method is
			// different, a new entry can go anywhere before the final return without changing
			// which registrations an existing name gets.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IMobileViewPortForExtraDownloaderAdapter")
			{
				return CreateRegistrations(typeof(MobileViewPortForExtraDownloaderAdapter), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IMobileViewPortForExtraDownloaderAdapter)});
			}

			// An empty array, not null, means this bucket has no registration for the type.
			return EmptyArray;
		}
		
		/// <summary>
		/// Same lookup pattern as the other buckets. The order of the checks does not matter,
		/// because the compared names are all different.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations61(Type serviceType)
		{
			// serviceType must not be null, since reading FullName on a null reference throws
			// NullReferenceException. A type whose FullName is null, such as a generic type
			// parameter, compares unequal to every string and reaches EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.ChartSource.IChartSourceImmediateUnloadProvider")
			{
				return CreateRegistrations(typeof(ChartSourceImmediateUnloadProvider), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IChartSourceImmediateUnloadProvider)});
			}
			// This AutoScope entry sits between two SingleInstance entries. The lifetime is chosen
			// per entry, not per bucket, so the arguments of each branch must be checked on their
			// own when moving it.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalUrlValueSource")
			{
				return CreateRegistrations(typeof(WithdrawalUrlValueSource), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IWithdrawalUrlValueSource)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialViewModelFactory")
			{
				return CreateRegistrations(typeof(TutorialViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ITutorialViewModelFactory)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairToolPanelViewModelFactory")
			{
				return CreateRegistrations(typeof(CrosshairToolPanelViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ICrosshairToolPanelViewModelFactory)});
			}

			// Bucket 61 has four checks, so a type it does not hold costs four string comparisons
			// before this line.
			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. An unmatched type returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations62(Type serviceType)
		{
			// The login-screen provider exposes only its interface, so a request for the
			// LoginScreenTypesProvider class itself matches nothing in this method.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.ILoginScreenTypesProvider")
			{
				return CreateRegistrations(typeof(LoginScreenTypesProvider), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ILoginScreenTypesProvider)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IConfirmApplicationExitService")
			{
				return CreateRegistrations(typeof(ConfirmApplicationExitService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IConfirmApplicationExitService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.DataSeries.IIndicatorDataSeriesSynchronizationServiceFactory")
			{
				return CreateRegistrations(typeof(IndicatorDataSeriesSynchronizationServiceFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IIndicatorDataSeriesSynchronizationServiceFactory)});
			}
			// The add-funds menu item is one of the AutoScope entries, paired with Owned.Self like
			// the others of that kind in these methods.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IAddFundsMenuItemViewModel")
			{
				return CreateRegistrations(typeof(AddFundsMenuItemViewModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IAddFundsMenuItemViewModel)});
			}

            // Mobile.Infrastructure.Partner is not among the using directives at the top, so this
            // branch names its types in full with global::. The expected string must still be
            // written without the global:: prefix, because FullName never contains it.
            if (serviceType.FullName == "Mobile.Infrastructure.Partner.IMiriNexDeepLinkIBParametersDetector")
            {
                // This entry passes InstanceKind.Transient with Owned.Owned, a pairing that no
                // other branch in these methods uses. The pairing rule stated for AutoScope and
                // SingleInstance does not cover it. new Type[] builds the same kind of array that
                // new[] infers in the other branches.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Partner.MiriNexDeepLinkIBParametersDetector), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(global::Mobile.Infrastructure.Partner.IMiriNexDeepLinkIBParametersDetector) });
            }
			// Requests for any of the five names above stop earlier. Any other name reaches this
			// line after five comparisons.
			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. Factories here are shared, while the pending-order
		/// stop-loss factory is scoped.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations63(Type serviceType)
		{
			// The back-stack deletion service is container-owned, so the container holds the
			// object that removes back-stack items.
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.BackStack.IDeleteItemFromBackStackService")
			{
				return CreateRegistrations(typeof(DeleteItemFromBackStackService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IDeleteItemFromBackStackService)});
			}
			// The ellipse and vertical-line parameter factories are separate registrations. Each
			// is matched only by its own interface name, and neither request returns the other's
			// entry.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IEllipseParametersFactory")
			{
				return CreateRegistrations(typeof(EllipseParametersFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IEllipseParametersFactory)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IVerticalLineParametersFactory")
			{
				return CreateRegistrations(typeof(VerticalLineParametersFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IVerticalLineParametersFactory)});
			}
			// VerticalLinePlacementStrategy resolves through the DrawingModels.VerticalLine using
			// directive. Moving the class to another namespace needs a matching using change here,
			// while the string follows only the interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine.IVerticalLinePlacementStrategy")
			{
				return CreateRegistrations(typeof(VerticalLinePlacementStrategy), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IVerticalLinePlacementStrategy)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderStopLossViewModelFactory")
			{
				return CreateRegistrations(typeof(NewPendingOrderStopLossViewModelFactory), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(INewPendingOrderStopLossViewModelFactory)});
			}
			// This is the sixth and last check of bucket 63. An unmatched type makes six
			// comparisons before the final return.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentDialogService")
			{
				return CreateRegistrations(typeof(SelectInvestmentDialogService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ISelectInvestmentDialogService)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern for repository sorting, translation and chart persistence
		/// services, all shared and owned by the container.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations64(Type serviceType)
		{
			// The sorted-collection factory interface is in Mobile.Domain while the class resolves
			// through the using directives. Only the interface's namespace and name go into the
			// string.
			if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Sorting.ISortedRepositoryItemsCollectionFactory")
			{
				return CreateRegistrations(typeof(SortedRepositoryItemsCollectionFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ISortedRepositoryItemsCollectionFactory)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IFinancialCommitmentsQuestionTranslator")
			{
				return CreateRegistrations(typeof(FinancialCommitmentsQuestionTranslator), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IFinancialCommitmentsQuestionTranslator)});
			}
			// Chart persistence is registered as a single container-owned entry. A request for
			// ChartsPersistenceService by its class name does not match this check.
			if (serviceType.FullName == "Mobile.Infrastructure.Chart.IChartsPersistenceService")
			{
				return CreateRegistrations(typeof(ChartsPersistenceService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IChartsPersistenceService)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. The menu-item and deal-details view models are scoped,
		/// and the rest are shared.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations65(Type serviceType)
		{
			// Bucket 65 mixes file, formatting and view-model services. Its six checks are
			// independent, so removing one does not affect the others.
			if (serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoFileService")
			{
				return CreateRegistrations(typeof(AlgoFileService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IAlgoFileService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IUserDateTimeFormattedValueSourceFactory")
			{
				return CreateRegistrations(typeof(UserDateTimeFormattedValueSourceFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IUserDateTimeFormattedValueSourceFactory)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.IAdvancedAccountSettingsViewModelFactory")
			{
				return CreateRegistrations(typeof(AdvancedAccountSettingsViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IAdvancedAccountSettingsViewModelFactory)});
			}
			// The string uses the IndicatorList namespace. An IParametersFormatter declared in a
			// different namespace would have a different FullName and would not match here.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IParametersFormatter")
			{
				return CreateRegistrations(typeof(ParametersFormatter), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IParametersFormatter)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.IDealDetailsViewModel")
			{
				// The concrete DealDetailsViewModel type is listed next to its interface, so
				// consumers can resolve either one. Removing the concrete type from the array
				// would break anyone who asks for DealDetailsViewModel directly.
				return CreateRegistrations(typeof(DealDetailsViewModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IDealDetailsViewModel), typeof(DealDetailsViewModel)});
			}
			// The equity stop-loss menu item is AutoScope with Owned.Self, the same as the
			// add-funds menu item in bucket 62.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.ISetEquityStopLossMenuItemViewModel")
			{
				return CreateRegistrations(typeof(SetEquityStopLossMenuItemViewModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(ISetEquityStopLossMenuItemViewModel)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. An unmatched type returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations66(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel")
			{
				// This branch matches on the concrete class name, not the interface. A request for
				// ISymbolOverviewQuickTradeMainTabViewModel does not hit this check, even though
				// the registration exposes that interface. Some other lookup path must map the
				// interface.
				return CreateRegistrations(typeof(SymbolOverviewQuickTradeMainTabViewModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(ISymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabViewModel)});
			}
			// Unlike the branch above, this one matches the interface name and lists only the
			// interface. A request for BecomeStrategyProviderMenuItemViewModel by its class name
			// returns EmptyArray from this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Copy.IBecomeStrategyProviderMenuItemViewModel")
			{
				return CreateRegistrations(typeof(BecomeStrategyProviderMenuItemViewModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IBecomeStrategyProviderMenuItemViewModel)});
			}
			// The blotter time value source factory is a container-owned single instance, unlike
			// the two scoped view models before it in this bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.ValueSources.IBlotterTimeValueSourceFactory")
			{
				return CreateRegistrations(typeof(BlotterTimeValueSourceFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IBlotterTimeValueSourceFactory)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. The tutorial state is scoped, so each resolution scope
		/// gets its own state instance.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations67(Type serviceType)
		{
			// The expected string is built from the Domain namespace of the interface, while the
			// implementation resolves through the Infrastructure tutorial-states using directive.
			// Each side must be updated separately if either type moves.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISwitchToLiveByTappingHighlightedAreaTutorialState")
			{
				return CreateRegistrations(typeof(SwitchToLiveByTappingHighlightedAreaTutorialState), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(ISwitchToLiveByTappingHighlightedAreaTutorialState)});
			}
			// ProxyListSaverDaemon has no interface and is registered only under its concrete
			// type. Resolving it by any other type does not reach this entry.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.ProxyListSaverDaemon")
			{
				// As a container-owned single instance, the daemon lives for the container's whole
				// lifetime. It is created once and is not rebuilt per scope.
				return CreateRegistrations(typeof(ProxyListSaverDaemon), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ProxyListSaverDaemon)});
			}
			// The copying management monitor is matched by its interface only and exposes only
			// that interface.
			if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Copy.ICopyingManagementMonitor")
			{
				return CreateRegistrations(typeof(CopyingManagementMonitor), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ICopyingManagementMonitor)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.IVolumeValueSourceFactory")
			{
				return CreateRegistrations(typeof(VolumeValueSourceFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IVolumeValueSourceFactory)});
			}
			// The renderer interfaces come from Mobile.Views.Drawings. The string check needs no
			// reference to that namespace, but the typeof calls compile only with the using
			// directive at the top.
			if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciFanRenderer")
			{
				return CreateRegistrations(typeof(FibonacciFanRenderer), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IFibonacciFanRenderer)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. An unmatched type returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations68(Type serviceType)
		{
			// Bucket 68 has four checks, so an unmatched request makes four string comparisons
			// before EmptyArray.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.Protection.ICompareProtectionService")
			{
				return CreateRegistrations(typeof(CompareProtectionService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ICompareProtectionService)});
			}
			if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IChartModel")
			{
				// ChartModel is scoped rather than shared, so each scope, such as each chart, gets
				// its own model instance owned by that instance.
				return CreateRegistrations(typeof(ChartModel), InstanceKind.AutoScope , Owned.Self        , new[] { typeof(IChartModel)});
			}
			// The copy trade statistic factory is shared and container-owned, while the chart
			// model checked before it is scoped.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.TradeStatistics.ICopyTradeStatisticViewModelFactory")
			{
				return CreateRegistrations(typeof(CopyTradeStatisticViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ICopyTradeStatisticViewModelFactory)});
			}
			// This Fibonacci arc renderer entry follows the same pattern as the fan renderer in
			// bucket 67: one interface, one single container-owned instance.
			if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciArcRenderer")
			{
				return CreateRegistrations(typeof(FibonacciArcRenderer), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IFibonacciArcRenderer)});
			}

			return EmptyArray;
		}
		
		/// <summary>
		/// Same exact-name lookup pattern. Every entry in this bucket is a shared, container-owned
		/// single instance.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations69(Type serviceType)
		{
			// Bucket 69 has eight checks, the most in these methods. A request for
			// ISymbolQuotesUpdater needs one comparison, while a type not held here makes all
			// eight before EmptyArray.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.Quotes.ISymbolQuotesUpdater")
			{
				return CreateRegistrations(typeof(SymbolQuotesUpdater), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ISymbolQuotesUpdater)});
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.IDocumentContentValidator")
			{
				return CreateRegistrations(typeof(DocumentContentValidator), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IDocumentContentValidator)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Files.IPickFileService")
			{
				return CreateRegistrations(typeof(PickFileService), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IPickFileService)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureViewModelFactory")
			{
				return CreateRegistrations(typeof(PerformanceMeasureViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IPerformanceMeasureViewModelFactory)});
			}
			// The startup link provider is matched on its Navigation-services interface. The class
			// resolves through the same using directive as the exit confirmation service in bucket
			// 62.
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IStartupLinkProvider")
			{
				return CreateRegistrations(typeof(StartupLinkProvider), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IStartupLinkProvider)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ThreadZone.IUIThreadZoneDetector")
			{
				return CreateRegistrations(typeof(UIThreadZoneDetector), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IUIThreadZoneDetector)});
			}
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.ICreateDemoAccountPropertiesStorage")
			{
				return CreateRegistrations(typeof(CreateDemoAccountPropertiesStorage), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(ICreateDemoAccountPropertiesStorage)});
			}
			// The chart symbol selector factory is the last check of bucket 69. New entries can be
			// added before the final return in any position, since the strings in this method are
			// all different.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector.IChartSymbolSelectorItemViewModelFactory")
			{
				return CreateRegistrations(typeof(ChartSymbolSelectorItemViewModelFactory), InstanceKind.SingleInstance   , Owned.Container   , new[] { typeof(IChartSymbolSelectorItemViewModelFactory)});
			}

			// Any name that none of the eight checks above matched returns EmptyArray here.
			return EmptyArray;
		}
	}
}
