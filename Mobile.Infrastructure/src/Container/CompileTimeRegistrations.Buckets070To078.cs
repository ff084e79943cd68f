/*
 * Maps a requested service type to the registrations that serve it, for the group of names split
 * across GetRegistrations70 to GetRegistrations78. Each method compares the type's FullName with
 * fixed strings, top to bottom. On the first hit it passes CreateRegistrations the implementation
 * type, instance kind, ownership and every served type, and returns the result. With no hit it
 * returns EmptyArray. The methods write no fields and do not call one another, so they can be
 * called in any order. Which method is asked about a given type is decided by the caller; each
 * method only knows its own names.
 */
namespace Mobile.Infrastructure.Container
{
	using System;
	using Core.Container;
	using Core.Container.Registry;
	using Core.Container.Attributes;
	using Core.Container.Build;
	
	
	
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Each GetRegistrationsNN method answers for a fixed set of service names and returns at
		/// the first match. If a name were listed twice, only the earlier branch would ever be
		/// reached. Matching uses Type.FullName with string ==, which is ordinal and
		/// case-sensitive. So a type from another assembly with the same namespace and name also
		/// matches. A nested type (its FullName uses '+') or a closed generic (its FullName carries
		/// assembly-qualified type arguments) matches none of these plain names. A null serviceType
		/// throws NullReferenceException at the first FullName read. A type whose FullName is null,
		/// such as a generic parameter, compares unequal everywhere and falls through to
		/// EmptyArray.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations70(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Connection.Connection.Services.ICriticalRequestsDetector")) {
				// CreateRegistrations takes, in order, the implementation type, the instance kind,
				// the ownership, then every service type the registration answers for. In these
				// methods Singleton is always paired with Owned.No and InjectWithChildContainer
				// with Owned.Yes, so changing the kind of an entry means changing its ownership
				// with it.
				return CreateRegistrations(typeof(global::Mobile.Connection.Connection.Services.CriticalRequestsDetector), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Connection.Connection.Services.ICriticalRequestsDetector));
			}
			// The two literals are constants, so the compiler joins them into one string with no
			// runtime cost. The split must add nothing: "...SettingsStora" + "ge" gives
			// "...SettingsStorage", which has to equal the FullName of
			// IStrategyProvidersFilterSettingsStorage character for character.
			if ((serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Filter.IStrategyProvidersFilterSettingsStora" +
					"ge")) {
				// The key is the Domain interface and the implementation lives in Infrastructure.
				// Renaming or moving either type means updating the string key and the typeof
				// arguments together, because nothing ties them at compile time.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.StrategyProviders.StrategyProvidersFilterSettingsStorage), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Copy.StrategyProviders.Filter.IStrategyProvidersFilterSettingsStorage));
			}
			// The two sides sit in different namespaces: the key is in
			// Mobile.Domain.Chart.Workspaces (plural) and the implementation is in
			// Mobile.Infrastructure.Chart.Workspace (singular). Moving either type means editing
			// the string, the typeof arguments, or both.
			if ((serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IWorkspaceSelectorService")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.Workspace.WorkspaceSelectorService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Chart.Workspaces.IWorkspaceSelectorService));
			}
			// Both the key and the implementation live in Mobile.Infrastructure.Automate, so this
			// registration never crosses the Domain or ViewModels boundary.
			if ((serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoInfosLoader")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Automate.AlgoInfosLoader), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Automate.IAlgoInfosLoader));
			}
			// Joined, the two pieces read
			// "IStartupPerformanceTestToolBootstrapEventsTabViewModel", which is the interface
			// name passed as the last typeof argument below.
			if ((serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.IStartupPerform" +
					"anceTestToolBootstrapEventsTabViewModel")) {
				// Only the interface is listed as a served type. A request here by the concrete
				// class name falls through to EmptyArray, unlike the
				// BecomeStrategyProviderPageViewModel entry, which lists the class too.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.StartupPerformanceTestToolBootstrapEventsTabViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents.IStartupPerformanceTestToolBootstrapEventsTabViewModel));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IUIThreadRenderingModelRepositoryFactory")) {
				// The key is the factory interface, and the concrete
				// UIThreadRenderingModelRepositoryFactory is not a served type, so this method
				// answers only for the interface name.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadRenderingModelRepositoryFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.IUIThreadRenderingModelRepositoryFactory));
			}
			// The split here falls inside "Task": "...UnobservedTas" + "kExceptionCommand". The
			// joined text must still equal the full interface name exactly, or the branch can
			// never match.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IThrowAndHandleUnobservedTas" +
					"kExceptionCommand")) {
				// This command uses the InjectWithChildContainer kind with Owned.Yes, the same
				// pairing as the view models in this method, while the services above use
				// Singleton with Owned.No.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ThrowAndHandleUnobservedTaskExceptionCommand), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IThrowAndHandleUnobservedTaskExceptionCommand));
			}
			// This key is the concrete class name, not the interface, although the registration
			// also serves IBecomeStrategyProviderPageViewModel. In this method, a request by the
			// interface name is not matched by this branch and returns EmptyArray.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderPageViewM" +
					"odel")) {
				// The implementation type also appears as the second served type. Removing that
				// last typeof argument would leave a registration whose own key is not among the
				// types it serves.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderPageViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderPageViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderPageViewModel));
			}
			// Joined, the pieces give
			// "...SelectInvestment.ISelectInvestmentDialogFragmentViewModel". This is the last
			// name GetRegistrations70 tests before its EmptyArray fallback.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentDialogFr" +
					"agmentViewModel")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.SelectInvestmentDialogFragmentViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentDialogFragmentViewModel));
			}
			// No name matched. The method returns EmptyArray, never null, so a caller can test the
			// result's Length without a null check.
			return EmptyArray;
		}
		/// <summary>
		/// Covers eight names. Two branches differ from the rest: the SymbolHistoryTabViewModel
		/// branch is keyed by a class name, and the last branch uses a different instance kind.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations71(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.IPlantStatusProvider")) {
				// The key is the Domain interface and the implementation is in
				// Mobile.Infrastructure.Copy.PlantStatuses. The namespaces differ only in their
				// second segment.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.PlantStatuses.PlantStatusProvider), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Copy.PlantStatuses.IPlantStatusProvider));
			}
			// The key is the interface, but the concrete MainApplicationInitializedSignalService
			// is listed as a second served type. In this method, a request by the class name is
			// not matched.
			if ((serviceType.FullName == "Mobile.Domain.Application.IMainApplicationInitializedSignalService")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Application.IMainApplicationInitializedSignalService), typeof(global::Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService));
			}
			// Joined, the pieces read "...CampaignData.IAttributionSystemsAnalyticMonitor". The
			// interface and the implementation share that namespace.
			if ((serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IAttributionSystemsAnalytic" +
					"Monitor")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.AttributionSystemsAnalyticMonitor), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.IAttributionSystemsAnalyticMonitor));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorItemViewModelFactory")) {
				// This is a Singleton factory with a single served interface. A request by the
				// concrete factory name returns EmptyArray here.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SymbolSelector.SymbolSelectorItemViewModelFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorItemViewModelFactory));
			}
			// Joined, the pieces give "...MessageStrategies.IPitchforkMessageStrategy". The split
			// falls inside "Message", so neither piece is a valid name on its own.
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IPitchforkMes" +
					"sageStrategy")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.PitchforkMessageStrategy), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IPitchforkMessageStrategy));
			}
			// Joined, the pieces give
			// "...CloseFilteredPositions.INavigateToCloseFilteredPositionsCommand". Like the other
			// commands in this file, it is registered with InjectWithChildContainer and Owned.Yes.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToClose" +
					"FilteredPositionsCommand")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.NavigateToCloseFilteredPositionsCommand), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToCloseFilteredPositionsCommand));
			}
			// Keyed by the class name, like BecomeStrategyProviderPageViewModel, while serving
			// both ISymbolHistoryTabViewModel and the class. In this method, a request by the
			// interface name finds nothing.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.History.ISymbolHistoryTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.History.SymbolHistoryTabViewModel));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementTabsProviderFactory")) {
				// The key and the implementation share the
				// Mobile.ViewModels.Apps.FundsManagementApp namespace. Its request service
				// counterpart in GetRegistrations72 has its implementation in Infrastructure
				// instead.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementTabsProviderFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementTabsProviderFactory));
			}
			// This branch has no braces, so only the return belongs to the if. A statement added
			// under it without braces would run for every name. It is also the only branch here
			// that pairs InstancePerInjection with Owned.No. Its Core.Container references lack
			// global::, so they resolve by ordinary namespace lookup from
			// Mobile.Infrastructure.Container outward rather than from the global root.
			if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexUrlsProvider")
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.ELRONEX.ElronexUrlsProvider), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.CId.ELRONEX.IElronexUrlsProvider));
			// This return is reached for every name except the eight tested above.
			return EmptyArray;
		}
		/// <summary>
		/// Covers ten names, the most of any method here. It is the only one that also holds a key
		/// from the Core.Tools namespaces instead of Mobile.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations72(global::System.Type serviceType) {
			if ((serviceType.FullName == "Core.Tools.Threading.Timers.IUIThreadTimerFactory")) {
				// The key is in Core.Tools.Threading.Timers, and the implementation is in
				// Core.Tools.Implementation.Threading.Timers, an extra Implementation segment.
				return CreateRegistrations(typeof(global::Core.Tools.Implementation.Threading.Timers.UIThreadTimerFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Core.Tools.Threading.Timers.IUIThreadTimerFactory));
			}
			if ((serviceType.FullName == "Mobile.Domain.Drawings.ILastEditedDrawingParametersMonitor")) {
				// The implementation sits in Mobile.Domain beside its interface, yet it uses
				// InjectWithChildContainer with Owned.Yes. The kind follows each entry, not the
				// layer the type lives in.
				return CreateRegistrations(typeof(global::Mobile.Domain.Drawings.LastEditedDrawingParametersMonitor), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.Domain.Drawings.ILastEditedDrawingParametersMonitor));
			}
			if ((serviceType.FullName == "Mobile.Connection.Connection.ServerRequests.IProtoErrorCodeTranslator")) {
				// This translator is InjectWithChildContainer with Owned.Yes, while the position
				// translator just below is Singleton with Owned.No. Names ending in Translator do
				// not decide the kind.
				return CreateRegistrations(typeof(global::Mobile.Connection.Connection.ServerRequests.ProtoErrorCodeTranslator), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.Connection.Connection.ServerRequests.IProtoErrorCodeTranslator));
			}
			if ((serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoPositionToPositionTranslator")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.ProtoPositionToPositionTranslator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Server.Translators.IProtoPositionToPositionTranslator));
			}
			if ((serviceType.FullName == "Mobile.Domain.Repositories.IAllSymbolRepository")) {
				// The key is in Mobile.Domain.Repositories and the implementation in
				// Mobile.Infrastructure.Server.Symbol. Neither namespace can be derived from the
				// other.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.AllSymbolRepository), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Repositories.IAllSymbolRepository));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService")) {
				// The interface is declared in a ViewModels namespace, but its implementation is
				// in Mobile.Infrastructure.FundsManagement. The key string must name the
				// ViewModels type.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.FundsManagement.FundsManagementRequestService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModelFactory")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.AssetsSettings.AssetClassSettingsViewModelFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModelFactory));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IProfileStatusValueSource")) {
				// The key and the implementation are in the same
				// FluidOnBoardingRibbon.Infrastructure namespace, and the entry is
				// InjectWithChildContainer with Owned.Yes.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.ProfileStatusValueSource), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IProfileStatusValueSource));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Shared.IBbspTargetHeaderViewModel")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.Bbsp.Shared.BbspTargetHeaderViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Chart.Targets.Bbsp.Shared.IBbspTargetHeaderViewModel));
			}
			if ((serviceType.FullName == "Mobile.Views.Drawings.IFibonacciArcLevelRenderer")) {
				// This is a Views type registered as Singleton with Owned.No. It is the last name
				// GetRegistrations72 tests before EmptyArray.
				return CreateRegistrations(typeof(global::Mobile.Views.Drawings.FibonacciArcLevelRenderer), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Views.Drawings.IFibonacciArcLevelRenderer));
			}
			return EmptyArray;
		}
		/// <summary>
		/// Covers six names. The two Domain services come first, then ViewModels entries, ending
		/// with the one InjectWithChildContainer view model.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations73(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Domain.Trade.History.IDealRequiredToLoadRangeService")) {
				// The key and the implementation are both in Mobile.Domain.Trade.History,
				// registered as Singleton with Owned.No.
				return CreateRegistrations(typeof(global::Mobile.Domain.Trade.History.DealRequiredToLoadRangeService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Trade.History.IDealRequiredToLoadRangeService));
			}
			if ((serviceType.FullName == "Mobile.Domain.Time.IServerDateTimeRepository")) {
				return CreateRegistrations(typeof(global::Mobile.Domain.Time.ServerDateTimeRepository), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Time.IServerDateTimeRepository));
			}
			// Joined, the pieces give "...RecentlyUsed.IRecentlyUsedIndicatorsService". The
			// implementation sits in Mobile.Infrastructure.Chart, far from the interface's
			// namespace.
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed.IRecentlyUsedIndic" +
					"atorsService")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.RecentlyUsedIndicatorsService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed.IRecentlyUsedIndicatorsService));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Services.UserTimeOffset.IUserOffsetPostfixService")) {
				// The key and the implementation share Mobile.ViewModels.Services.UserTimeOffset.
				// Only the interface is served.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.UserTimeOffset.UserOffsetPostfixService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Services.UserTimeOffset.IUserOffsetPostfixService));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IPositionPrototypeEntryPriceViewModelFactory")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.PositionPrototypeEntryPriceViewModelFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Chart.Trades.IPositionPrototypeEntryPriceViewModelFactory));
			}
			// Joined, the pieces give "...Details.IExtendedAutochartistViewModel". The split falls
			// inside "ViewModel", so both pieces must be edited together.
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IExtendedAutochartistViewM" +
					"odel")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.ExtendedAutochartistViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IExtendedAutochartistViewModel));
			}
			return EmptyArray;
		}
		/// <summary>
		/// Covers five names: three Singleton services, followed by two InjectWithChildContainer
		/// entries from ViewModels.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations74(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Domain.CId.Watchlist.IPopularMarketsWatchlistRepository")) {
				// The key is in Mobile.Domain.CId.Watchlist, and the implementation is deeper,
				// under Mobile.Infrastructure.Server.Connection.CId.Watchlist.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Watchlist.PopularMarketsWatchlistRepository), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.CId.Watchlist.IPopularMarketsWatchlistRepository));
			}
			// The interface and implementation differ in namespace (Server.Symbols against
			// Symbols) and in name (DistanceValues against DistanceTypeValues). The pairing cannot
			// be read off the names, so the string and both typeof arguments must be kept in step
			// by hand.
			if ((serviceType.FullName == "Mobile.Infrastructure.Server.Symbols.IDistanceValuesTranslator")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Symbols.DistanceTypeValuesTranslator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Server.Symbols.IDistanceValuesTranslator));
			}
			// Joined, the pieces give "...EquityStopLoss.ISetEquityStopLossService". The interface
			// is in Domain and the implementation in the matching Infrastructure path.
			if ((serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.ISetEquityStopLossSer" +
					"vice")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.FundsManagement.EquityStopLoss.SetEquityStopLossService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.ISetEquityStopLossService));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticPriceStrategyProvider")) {
				// A provider registered as InjectWithChildContainer with Owned.Yes. Provider and
				// factory names elsewhere in this file are mostly Singleton, so the kind here has
				// to be kept as written.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.MagneticPriceStrategyProvider), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticPriceStrategyProvider));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Positions.ICIdPositionViewModel")) {
				// This is the last name GetRegistrations74 tests. Any other name, including the
				// concrete CIdPositionViewModel, returns EmptyArray.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Positions.CIdPositionViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.Positions.ICIdPositionViewModel));
			}
			return EmptyArray;
		}
		/// <summary>
		/// Covers six names, all served by a single interface each. Five are Singleton, and the
		/// last is a command registered as InjectWithChildContainer.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations75(global::System.Type serviceType) {
			// The implementation name does not follow the interface name. PostponeCommandStrategy
			// is the only type this method returns for ICommandExecutionStrategy.
			if ((serviceType.FullName == "Mobile.Domain.Trading.ICommandExecutionStrategy")) {
				return CreateRegistrations(typeof(global::Mobile.Domain.Trading.PostponeCommandStrategy), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Trading.ICommandExecutionStrategy));
			}
			if ((serviceType.FullName == "Mobile.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusFactory")) {
				// The key and the implementation share the Factories namespace under
				// Mobile.Domain.Symbols.SymbolStatus.
				return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.SymbolStatus.Factories.SymbolStatusFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusFactory));
			}
			if ((serviceType.FullName == "Mobile.Connection.Handlers.Outbound.IAdvancedLatencyInfoHttpRequestGenerator")) {
				// The key and the implementation are both in Mobile.Connection.Handlers.Outbound,
				// registered as Singleton with Owned.No.
				return CreateRegistrations(typeof(global::Mobile.Connection.Handlers.Outbound.AdvancedLatencyInfoHttpRequestGenerator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Connection.Handlers.Outbound.IAdvancedLatencyInfoHttpRequestGenerator));
			}
			// Joined, the pieces give "...HashSumCalculation.IAlgoFileHashSumCalculator". The
			// split falls inside "Hash".
			if ((serviceType.FullName == "Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.IAlgoFileHa" +
					"shSumCalculator")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.AlgoFileHashSumCalculator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.IAlgoFileHashSumCalculator));
			}
			// The second piece is just "ry", completing
			// "IMemoryTrafficAllocationViewModelFactory". Dropping or retyping it would silently
			// stop this branch from matching.
			if ((serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationViewModelFacto" +
					"ry")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficAllocationViewModelFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationViewModelFactory));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Commands.Orders.ICancelPendingOrderCommand")) {
				// This command is registered as InjectWithChildContainer with Owned.Yes, matching
				// the command in GetRegistrations70.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.Orders.CancelPendingOrderCommand), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Commands.Orders.ICancelPendingOrderCommand));
			}
			return EmptyArray;
		}
		/// <summary>
		/// Covers three names, the fewest of any method here, two Singleton and one
		/// InjectWithChildContainer.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations76(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Infrastructure.Persistence.IChartSettingsInitializer")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Persistence.ChartSettingsInitializer), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Persistence.IChartSettingsInitializer));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider")) {
				// The interface is in Mobile.ViewModels.Kyc.Dialogs, and the implementation is in
				// Mobile.Infrastructure.Kyc.Dialogs.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Kyc.Dialogs.KycProfileStatusProvider), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.Magnet.IMagneticPixelCoordinatesCalculator")) {
				// A calculator registered as InjectWithChildContainer with Owned.Yes. It is the
				// last name before EmptyArray in GetRegistrations76.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.Magnet.MagneticPixelCoordinatesCalculator), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Chart.Drawings.Magnet.IMagneticPixelCoordinatesCalculator));
			}
			return EmptyArray;
		}
		/// <summary>
		/// Covers four names. The last branch is the only one in this file that uses the
		/// FactoryImplicit kind.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations77(global::System.Type serviceType) {
			if ((serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IPartnerIdLoader")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.PartnerIdLoader), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IPartnerIdLoader));
			}
			// This key is one unsplit literal, unlike the long names elsewhere in the file.
			// Splitting it or not makes no difference, since constant pieces are joined at compile
			// time.
			if ((serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.IPartnerTransactionFilter")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.PartnerTransactionFilter), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter.IPartnerTransactionFilter));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingWarningsViewMo" +
					"del")) {
				// The second piece "del" completes "IStartCopyingWarningsViewModel", and the full
				// string must match the typeof argument at the end of this line.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingWarningsViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingWarningsViewModel));
			}
			// This branch has no braces, so only the return is conditional. It pairs
			// FactoryImplicit with Owned.Yes, so the stated Singleton and InjectWithChildContainer
			// pairings do not cover it.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyPaidCommissionsBlotterItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyPaidCommissionsBlotterItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyPaidCommissionsBlotterItemViewModel));
			// Every name not tested above reaches this return.
			return EmptyArray;
		}
		/// <summary>
		/// Covers six names. The first branch serves five types from a single registration, and the
		/// others serve one interface each.
		/// </summary>
		private static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations78(global::System.Type serviceType) {
			// A single registration answers for five service types, and the requested name need
			// not come first: ICIdCommunicator is fourth in the list. Only ICIdCommunicator is a
			// key in this method, so a request here for ICIdMainConnectionManager,
			// ICIdMainConnectionStatusProvider, ICIdLoggedInUserService or
			// ICIdCurrentProxyInfoProvider returns EmptyArray.
			if ((serviceType.FullName == "Mobile.Domain.CId.Authentication.ICIdCommunicator")) {
				// The concrete CIdMainConnectionManager is not itself a served type, so a request
				// by the class name is neither a key nor covered by this registration.
				// ICIdCurrentProxyInfoProvider comes from an Infrastructure namespace, while the
				// other four interfaces are Domain types.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.CId.Authentication.ICIdMainConnectionManager), typeof(global::Mobile.Domain.Connection.ICIdMainConnectionStatusProvider), typeof(global::Mobile.Domain.Connection.ICIdLoggedInUserService), typeof(global::Mobile.Domain.CId.Authentication.ICIdCommunicator), typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider));
			}
			if ((serviceType.FullName == "Mobile.AlgoModel.Controllers.IMobileChartSeriesControllerFactory")) {
				// The key and the implementation are in Mobile.AlgoModel.Controllers, the only
				// AlgoModel entry in this file.
				return CreateRegistrations(typeof(global::Mobile.AlgoModel.Controllers.MobileChartSeriesControllerFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.AlgoModel.Controllers.IMobileChartSeriesControllerFactory));
			}
			// Joined, the pieces give "...MoveToViewForTutorial.ISymbolNameForTutorialProvider".
			// The split falls inside "Tutorial".
			if ((serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ISymbolNameForTutor" +
					"ialProvider")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.SymbolNameForTutorialProvider), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ISymbolNameForTutorialProvider));
			}
			if ((serviceType.FullName == "Mobile.ViewModels.Instrumentation.Threading.IMainThreadIdProvider")) {
				// The interface is in Mobile.ViewModels.Instrumentation.Threading and the
				// implementation in Mobile.Infrastructure.Threading, so the key names the
				// ViewModels type.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Threading.MainThreadIdProvider), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Instrumentation.Threading.IMainThreadIdProvider));
			}
			if ((serviceType.FullName == "Mobile.Infrastructure.Services.IAlgoShareLinkService")) {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.AlgoShareLinkService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Infrastructure.Services.IAlgoShareLinkService));
			}
			// Joined, the pieces give
			// "...ChangePositionConfirmationDialog.IChangePositionConfirmationDialogService". This
			// is the last key in the file.
			if ((serviceType.FullName == "Mobile.ViewModels.Dialogs.ChangePositionConfirmationDialog.IChangePositionConfir" +
					"mationDialogService")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.ChangePositionConfirmationDialog.ChangePositionConfirmationDialogService), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Dialogs.ChangePositionConfirmationDialog.IChangePositionConfirmationDialogService));
			}
			// This is the fallback for GetRegistrations78, and like every method here it returns
			// EmptyArray rather than null.
			return EmptyArray;
		}
	}
}
