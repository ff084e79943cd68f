/*
 * Maps a requested service type to the container registrations that serve it, split across twelve
 * numbered lookup methods of CompileTimeRegistrations. Each method compares serviceType.FullName
 * with its own fixed list of full type names. On the first match it passes the implementation
 * type, an instance kind, an ownership mode and an array of service types to CreateRegistrations,
 * and returns that result at once; when nothing matches it returns EmptyArray. The methods share
 * no state and keep no cache, so every call repeats the string comparisons and every match builds
 * a new service type array. A name is found only by the method that lists it; every other method
 * returns EmptyArray for it.
 */
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Container.Exceptions;

namespace Mobile.Infrastructure.Container
{
	/// <summary>
	/// Contains a set of type registration actions which are compiled to IL
	/// </summary>
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations122(global::System.Type serviceType)
		{
		 	// The first FullName read throws NullReferenceException if serviceType is null. String
		 	// == is ordinal and case-sensitive, so a match needs the exact namespace and type
		 	// spelling. The compiler never checks these literals, so if ITargetTradingService is
		 	// renamed or moved and this text is left unchanged, the lookup silently falls through
		 	// to EmptyArray. The implementation lives in Mobile.Domain.Targets, a different
		 	// namespace from the interface; the pairing comes only from this branch.
		 	if(serviceType.FullName == "Mobile.Domain.Trading.Signals.Common.ITargetTradingService")
		 		return CreateRegistrations(typeof(global::Mobile.Domain.Targets.TargetTradingService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.Trading.Signals.Common.ITargetTradingService)});

		 	// Transient is passed together with Owned.Container here, as in every Transient branch
		 	// in these methods. A new entry should keep that pairing to stay consistent with the
		 	// rest of the table.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IServerProxyAdvancedLatencyMeasurementThreadSafeService")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.BestProxy.ServerProxyAdvancedLatencyMeasurementThreadSafeService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Connection.BestProxy.IServerProxyAdvancedLatencyMeasurementThreadSafeService)});

		 	// This is the first SingleInstancePerTheGraph entry in this method, and it is paired
		 	// with Owned.TheGraph, as every such entry in these methods is. The array after the
		 	// ownership value lists the service types this registration answers to; here that is
		 	// only the queried interface.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPriceAlertsToolsPanelViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartPriceAlertsToolsPanelViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPriceAlertsToolsPanelViewModel)});

		 	// This uses the same per-graph pairing as the entry above. The queried name and the
		 	// single listed service type are the same interface, which is the most common shape in
		 	// these tables.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IOhlcMagneticStrategy")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.OhlcMagneticStrategy), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.IOhlcMagneticStrategy)});

		 	// The implementation name, ChartSymbolPriceAlertsListViewModelFactory, does not mirror
		 	// the interface name, IChartPriceAlertListViewModelFactory. Only this branch links the
		 	// two, so searching the implementation by the interface name will not find it.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertListViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartSymbolPriceAlertsListViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertListViewModelFactory)});

		 	// This is the last of the six tests in GetRegistrations122. Because each test returns
		 	// at once, an unmatched type costs six string comparisons before the fallback below.
		 	if(serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModelComparer")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.Selector.LinkedAccountViewModelComparer), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModelComparer)});
			// An unmatched name yields EmptyArray rather than null. That includes the case where
			// FullName is null, because comparing a null string with a literal by == gives false
			// without throwing.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations123(global::System.Type serviceType)
		{
		 	// GetRegistrations123 uses the same shape with seven entries. The tests run in order
		 	// and stop at the first match, so the order matters only for speed, because no name
		 	// appears twice in this method.
		 	if(serviceType.FullName == "Mobile.Domain.ITimeZoneInfoProvider")
		 		return CreateRegistrations(typeof(global::Mobile.Domain.TimeZoneInfoProvider), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.ITimeZoneInfoProvider)});

		 	// Here one implementation is exposed as two service types, ISentMessageLogHandler and
		 	// IOutboundHandler. Only the IOutboundHandler name is tested in this method, so a
		 	// query for ISentMessageLogHandler returns EmptyArray from here. The implementation
		 	// sits under Handlers.Outbound, while the queried interface sits under
		 	// Connection.Pipelines.
		 	if(serviceType.FullName == "Mobile.Connection.Connection.Pipelines.IOutboundHandler")
		 		return CreateRegistrations(typeof(global::Mobile.Connection.Handlers.Outbound.SentMessageLogHandler), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.Connection.Handlers.Outbound.ISentMessageLogHandler), typeof(global::Mobile.Connection.Connection.Pipelines.IOutboundHandler)});

		 	// This is a transient factory entry whose interface and implementation share one
		 	// namespace. The listed service type is the queried interface itself.
		 	if(serviceType.FullName == "Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.Async.Factories.AsyncMobileRelayCommandFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandFactory)});

		 	// This is a transient factory entry for position protection view models. The array
		 	// holds only the queried interface, so the registration answers to that one type.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IChartPositionProtectionViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Protection.ChartPositionProtectionViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Protection.IChartPositionProtectionViewModelFactory)});

		 	// This is a transient service entry. Its long namespace must match the literal
		 	// exactly, including every segment down to EllipseSettings.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings.IEllipseSelectedPointPositionDetectionService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings.EllipseSelectedPointPositionDetectionService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings.IEllipseSelectedPointPositionDetectionService)});

		 	// This is a view model entry kept per graph through SingleInstancePerTheGraph and
		 	// Owned.TheGraph, unlike the transient factory entries around it.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISelectableSymbolViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SelectableSymbolViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISelectableSymbolViewModel)});

		 	// This is the seventh and last test in this method, a transient factory that answers
		 	// only to its interface.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolItemViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolItemViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolItemViewModelFactory)});
			// Reached only when none of the seven names above matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations124(global::System.Type serviceType)
		{
		 	// GetRegistrations124 holds two entries. This first one maps the contact form command
		 	// factory interface to its transient implementation.
		 	if(serviceType.FullName == "Mobile.ViewModels.Settings.ContactForm.IContactFormCommandFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.ContactForm.ContactFormCommandFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Settings.ContactForm.IContactFormCommandFactory)});

		 	// The queried name here is a concrete class, not an interface, and the class is
		 	// registered as its own implementation. The array lists both
		 	// IReferralShareLinkViewModel and the class, so one registration covers both types,
		 	// but this method matches only the class name.
		 	if(serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralShareLinkViewModel), typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralShareLinkViewModel)});
			// Reached when neither of the two names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations125(global::System.Type serviceType)
		{
		 	// GetRegistrations125 holds three transient entries. This one maps an event source
		 	// interface to an implementation in the same namespace.
		 	if(serviceType.FullName == "Mobile.Domain.Account.Events.IAccountCreatedEventSource")
		 		return CreateRegistrations(typeof(global::Mobile.Domain.Account.Events.AccountCreatedEventSource), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.Account.Events.IAccountCreatedEventSource)});

		 	// The queried interface sits in Core.Mapper, while the implementation sits in
		 	// Mobile.Infrastructure.Persistence. Matching on FullName alone means any loaded type
		 	// with this exact full name, from whichever assembly, selects this branch.
		 	if(serviceType.FullName == "Core.Mapper.IObjectStorageFactory")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Persistence.ObjectStorageFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Core.Mapper.IObjectStorageFactory)});

		 	// This is a transient entry for a repository items container. The interface and
		 	// implementation share one namespace.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusRepositoryItemsContainer")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Bonuses.BonusRepositoryItemsContainer), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusRepositoryItemsContainer)});
			// Reached when none of the three names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations126(global::System.Type serviceType)
		{
		 	// GetRegistrations126 holds four entries. This one maps a market depth refresh service
		 	// interface to a transient implementation.
		 	if(serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthRefreshService")
		 		return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.MarketDepth.Cached.MarketDepthRefreshService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthRefreshService)});

		 	// This is a transient loader entry in the Social.InviteLinks namespace. It answers
		 	// only to the queried interface.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IMySponsorLoader")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.MySponsorLoader), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IMySponsorLoader)});

		 	// The interface comes from Mobile.Domain and the implementation from
		 	// Mobile.Infrastructure.Chart.Workspace. The model is kept per graph through
		 	// SingleInstancePerTheGraph and Owned.TheGraph.
		 	if(serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IChartsWorkspaceModel")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.Workspace.ChartsWorkspaceModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.Domain.Chart.Workspaces.IChartsWorkspaceModel)});

		 	// This navigation state is registered as Transient with Owned.Container, not per
		 	// graph. It is the last test in this method.
		 	if(serviceType.FullName == "Mobile.ViewModels.Services.Navigation.INavigationState")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Navigation.NavigationState), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Services.Navigation.INavigationState)});
			// Reached when none of the four names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations127(global::System.Type serviceType)
		{
		 	// GetRegistrations127 holds four transient entries. This one is a reconnection
		 	// supervisor from the Server.Reconnect namespace.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Server.Reconnect.IUserRegionChangedReconnectionSupervisor")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Reconnect.UserRegionChangedReconnectionSupervisor), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Server.Reconnect.IUserRegionChangedReconnectionSupervisor)});

		 	// This is a transient factory for lots view models. The queried interface is the only
		 	// listed service type.
		 	if(serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.LotsControl.ILotsViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SizeControl.LotsControl.LotsViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Controls.SizeControl.LotsControl.ILotsViewModelFactory)});

		 	// This is a transient factory in the PendingOrders namespace. The interface and
		 	// implementation names mirror each other.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IOrderIsValidValueSourceFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.OrderIsValidValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.IOrderIsValidValueSourceFactory)});

		 	// The queried name is IChartAlertMessageProvider, while the class is
		 	// ChartAlertMessageService and the array also lists IChartAlertMessageService. As with
		 	// the SentMessageLogHandler entry, only the provider name is tested in this method.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertMessageProvider")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Alerts.ChartAlertMessageService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertMessageService), typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertMessageProvider)});
			// Reached when none of the four names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations128(global::System.Type serviceType)
		{
		 	// GetRegistrations128 holds six entries. This first one maps a forex symbol check
		 	// service to a transient implementation.
		 	if(serviceType.FullName == "Mobile.ViewModels.Services.IIsForexSymbolService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.IsForexSymbolService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Services.IIsForexSymbolService)});

		 	// This is the only per-graph entry in this method, using SingleInstancePerTheGraph
		 	// with Owned.TheGraph for the KYC sections manager.
		 	if(serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.IKycProfileSectionsManager")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.KycProfileSectionsManager), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Kyc.Sections.IKycProfileSectionsManager)});

		 	// This is a transient dialog service entry. It answers only to its interface.
		 	if(serviceType.FullName == "Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog.ISelectDrawingTypeDialogService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog.SelectDrawingTypeDialogService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog.ISelectDrawingTypeDialogService)});

		 	// This is a transient factory whose interface and implementation sit directly in
		 	// Mobile.ViewModels.Chart.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.IChartModeVariableValueSourceFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.ChartModeVariableValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.IChartModeVariableValueSourceFactory)});

		 	// This is a transient factory for market depth item part view models.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemPartViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemPartViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemPartViewModelFactory)});

		 	// This is the longest namespace in this method. Every segment, including
		 	// TabToolbarItems.ViewModels, must match the literal for the branch to fire.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProviderModeTitlesProvider")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.StrategyProviderModeTitlesProvider), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProviderModeTitlesProvider)});
			// Reached when none of the six names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations129(global::System.Type serviceType)
		{
		 	// GetRegistrations129 holds three entries. This one maps a leverage filter interface
		 	// to a transient implementation.
		 	if(serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.IAppropriatenessTestLeveragesFilter")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Live.AppropriatenessTestLeveragesFilter), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.CreateAccount.Live.IAppropriatenessTestLeveragesFilter)});

		 	// This is the only factory entry in these methods that uses SingleInstancePerTheGraph
		 	// with Owned.TheGraph. Every other factory branch is Transient with Owned.Container.
		 	if(serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModelValidatorFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.ModifyPositionTakeProfitViewModelValidatorFactory), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModelValidatorFactory)});

		 	// This is a transient factory for mutable blotter filters, and it is the last test
		 	// here.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.IMutableFilterFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.MutableFilterFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.IMutableFilterFactory)});
			// Reached when none of the three names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations130(global::System.Type serviceType)
		{
		 	// GetRegistrations130 holds the most entries, nine, so an unmatched query runs nine
		 	// string comparisons before returning EmptyArray.
		 	if(serviceType.FullName == "Mobile.Domain.Repositories.IInvitedTradersCountRepository")
		 		return CreateRegistrations(typeof(global::Mobile.Domain.Repositories.InvitedTradersCountRepository), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.Repositories.IInvitedTradersCountRepository)});

		 	// This is a transient provider in the Server.Trading namespace. It answers only to its
		 	// interface.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Server.Trading.IAdditionalChannelProvider")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Trading.AdditionalChannelProvider), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Server.Trading.IAdditionalChannelProvider)});

		 	// This is a control view model kept per graph through SingleInstancePerTheGraph and
		 	// Owned.TheGraph.
		 	if(serviceType.FullName == "Mobile.ViewModels.Controls.SelectLanguageControl.ISelectLanguageControlViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SelectLanguageControl.SelectLanguageControlViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Controls.SelectLanguageControl.ISelectLanguageControlViewModel)});

		 	// This is a transient factory for chart pending order filters.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.IChartPendingOrderFilterFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.ChartPendingOrderFilterFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.IChartPendingOrderFilterFactory)});

		 	// This is a transient factory for indicator panel view models.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IIndicatorPanelViewModelFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.IndicatorPanelViewModelFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Panels.IIndicatorPanelViewModelFactory)});

		 	// This is a card view model kept per graph. It is matched by its interface name and
		 	// answers to that one type.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSymbolDescriptionCardViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewSymbolDescriptionCardViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSymbolDescriptionCardViewModel)});

		 	// This is a transient comparison service in the TradeApp.History namespace.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealSizeComparisonService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealSizeComparisonService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IDealSizeComparisonService)});

		 	// This is a chart view model kept per graph, in the CopyApp strategy provider details
		 	// tabs.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersChartViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderFollowersChartViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersChartViewModel)});

		 	// This is the last of nine tests, a transient display text provider. The literal keeps
		 	// the CId casing, which the ordinal comparison needs exactly.
		 	if(serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ICIdTraderAccountDisplayTextProvider")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.Selector.CIdTraderAccountDisplayTextProvider), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Accounts.Selector.ICIdTraderAccountDisplayTextProvider)});
			// Reached when none of the nine names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations131(global::System.Type serviceType)
		{
		 	// The interface comes from Mobile.Domain.Tutorial and the implementation from
		 	// Mobile.Infrastructure.Tutorial. The state machine is registered as Transient.
		 	if(serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.ITutorialStateMachine")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStateMachine), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Domain.Tutorial.StateMachine.ITutorialStateMachine)});

		 	// The queried name is a concrete class registered as its own implementation. Unlike
		 	// the referral entry, its array lists only the class, so it answers to no interface.
		 	if(serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.TestTools.StartupPerformance.StartupPerformanceTestToolViewModel)});

		 	// This is a command registered per graph with SingleInstancePerTheGraph and
		 	// Owned.TheGraph, matched by its interface name.
		 	if(serviceType.FullName == "Mobile.ViewModels.TestTools.NewBPA.IDownloadNewBpaProxyListCommand")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.TestTools.NewBPA.DownloadNewBpaProxyListCommand), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.TestTools.NewBPA.IDownloadNewBpaProxyListCommand)});

		 	// This is a transient URL service for the follow-us command.
		 	if(serviceType.FullName == "Mobile.ViewModels.Commands.FollowUs.IFollowUsCommandUrlService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.FollowUs.FollowUsCommandUrlService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Commands.FollowUs.IFollowUsCommandUrlService)});

		 	// This is a transient drawing filter factory, and it is the last test in this method.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingFilterFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingFilterFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingFilterFactory)});
			// Reached when none of the five names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations132(global::System.Type serviceType)
		{
		 	// GetRegistrations132 holds five entries. This one maps a version-related file name
		 	// provider to a transient implementation.
		 	if(serviceType.FullName == "Mobile.Infrastructure.Server.PersistingMechanism.Version.IVersionRelatedFileNameProvider")
		 		return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.PersistingMechanism.Version.VersionRelatedFileNameProvider), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.Infrastructure.Server.PersistingMechanism.Version.IVersionRelatedFileNameProvider)});

		 	// This is a transient factory for close-screen services in the Navigation.CloseScreen
		 	// namespace.
		 	if(serviceType.FullName == "Mobile.ViewModels.Services.Navigation.CloseScreen.ICloseScreenServiceFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Navigation.CloseScreen.CloseScreenServiceFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Services.Navigation.CloseScreen.ICloseScreenServiceFactory)});

		 	// This is a transient factory for async initialization switchers under the
		 	// Autochartists cards namespace.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAsyncInitializationSwitcherFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.AsyncInitializationSwitcherFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAsyncInitializationSwitcherFactory)});

		 	// This is a transient search mode service for the strategy provider list.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search.IStrategySearchModeService")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search.StrategySearchModeService), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search.IStrategySearchModeService)});

		 	// This is matched by the interface name, but the array lists both
		 	// IStopCopyingViewModel and StopCopyingViewModel, so the per-graph registration also
		 	// answers to the concrete class.
		 	if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.IStopCopyingViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.StopCopyingViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.IStopCopyingViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.StopCopyingViewModel)});
			// Reached when none of the five names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Returns registrations for a type queried.
		/// Slits to several methods for attempt to help CLR to compile this method
		/// </summary>
		/// <param name="serviceType">Queried type</param>
		/// <returns>Array of registrations for the queried type</returns>
		static SingleThreadComponentRegistration [] GetRegistrations133(global::System.Type serviceType)
		{
		 	// GetRegistrations133 holds a single entry, so it does one comparison and either
		 	// returns this transient factory registration or falls through.
		 	if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedPositionSizeValueSourceFactory")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.FormattedPositionSizeValueSourceFactory), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.Container,new [] {typeof(global::Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedPositionSizeValueSourceFactory)});
			// Reached whenever the one name above did not match.
			return EmptyArray;
		}
	}
}
