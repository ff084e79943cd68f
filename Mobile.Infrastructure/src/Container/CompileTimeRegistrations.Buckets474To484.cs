/*
 * Maps a requested service type to the component registrations that satisfy it, using eleven
 * static lookup methods numbered 474 to 484 in this part of the CompileTimeRegistrations partial
 * class. Each method compares serviceType.FullName against a few fixed, namespace-qualified
 * interface names. On the first match it returns the result of CreateRegistrations; otherwise it
 * returns EmptyArray. A registration names an implementation class, an InstanceKind, an Owned
 * value and the service types passed with it, and those types can be more than the one used as the
 * key. In these methods every Singleton entry passes Owned.No except the copy-requests entry,
 * which passes Owned.Exteded, and every SingleInstancePerScope and Transient entry passes
 * Owned.Yes.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.User;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Statistic;
using Mobile.Infrastructure.Server.Connection.CId.Factories;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Mobile.Infrastructure.Server.Managers;
using Mobile.Infrastructure.Server.Managers.CidStateMachine;
using Mobile.Infrastructure.Server.Repositories.TrendBars;
using Mobile.Infrastructure.Server.Account.LegalEntities;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Copy;
using Mobile.Infrastructure.Chart.Settings;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Connection.Reconnect;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Tutorial.StepViewModels;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.Domain.Watchlist;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.Infrastructure.Server;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Text;
using Mobile.Domain.Account.LegalEntities;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Connection.Reconnect;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Infrastructure.Repositories.Countries;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// The checks use C# string equality, which is ordinal and case-sensitive, so a name
		/// matches only with the exact namespace and casing. A null serviceType throws on the first
		/// FullName read. A type whose FullName is null, such as a generic type parameter, matches
		/// no branch and gets EmptyArray. For example, typeof(IAxisYViewModel) matches none of the
		/// five names here and gets EmptyArray, while GetRegistrations475 returns its
		/// AxisYViewModel registration.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations474(Type serviceType)
		{
			// The key is a plain string, but the array below uses typeof. If the interface is
			// moved or renamed, only the typeof breaks the build. The string keeps its old text,
			// and the branch stops matching with no error.
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationSettingsService")
			{
				// Singleton with Owned.No is the pairing every Singleton entry in these methods
				// uses, except the copy-requests entry.
				return CreateRegistrations(typeof(UIThreadPolicyViolationSettingsService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IUIThreadPolicyViolationSettingsService) });
			}
			// Transient with Owned.Yes is the same pairing as the market depth page and final
			// inbound handler entries.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IAggregatePositionsToolbarItemViewModel")
			{
				// Transient as its Export: each tab's toolbar disposes its own items.
				return CreateRegistrations(typeof(AggregatePositionsToolbarItemViewModel), InstanceKind.Transient, Owned.Yes, new Type[] { typeof(IAggregatePositionsToolbarItemViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteLink.ISponsorProductViewModel")
			{
				// This entry and the two after it are SingleInstancePerScope, and like every
				// per-scope entry in these methods they pass Owned.Yes.
				return CreateRegistrations(typeof(SponsorProductViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(ISponsorProductViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisXViewModel")
			{
				return CreateRegistrations(typeof(AxisXViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IAxisXViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyStrategyContentViewModel")
			{
				return CreateRegistrations(typeof(CopyStrategyContentViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(ICopyStrategyContentViewModel) });
			}

			// Reached only when none of the names above equals the requested FullName; it is the
			// no-match result of each bucket method in this file.
			return EmptyArray;
		}

		/// <summary>
		/// Holds six keys. The names are distinct and each branch returns at once, so reordering
		/// the checks changes no result.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations475(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerAccountProvider")
			{
				return CreateRegistrations(typeof(FollowerAccountProvider), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IFollowerAccountProvider) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Statistic.ISymbolDayStatisticCalculator")
			{
				return CreateRegistrations(typeof(SymbolDayStatisticCalculator), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ISymbolDayStatisticCalculator) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Factories.IProtoCHPriceAlertFactory")
			{
				return CreateRegistrations(typeof(ProtoCHPriceAlertFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IProtoCHPriceAlertFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Tutorial.StepViewModels.IOpenPositionTabForTutorialService")
			{
				return CreateRegistrations(typeof(OpenPositionTabForTutorialService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IOpenPositionTabForTutorialService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthPageViewModel")
			{
				// The concrete MarketDepthPageViewModel is listed beside its interface, so this
				// registration also serves requests for the class itself. Only the interface name
				// is used as the key here.
				// Transient as its Export: the back stack disposes the screen it closes.
				return CreateRegistrations(typeof(MarketDepthPageViewModel), InstanceKind.Transient, Owned.Yes, new Type[] { typeof(IMarketDepthPageViewModel), typeof(MarketDepthPageViewModel) });
			}
			// IAxisYViewModel is in this bucket while its sibling IAxisXViewModel is in
			// GetRegistrations474. Related interfaces need not share a method, and in this file
			// each name appears in just one method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes.IAxisYViewModel")
			{
				return CreateRegistrations(typeof(AxisYViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IAxisYViewModel) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// Every branch here passes Singleton except the Bbsp target view model, which is
		/// per-scope.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations476(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.Quotes.ISymbolTradeQuotesViewModelFactory")
			{
				return CreateRegistrations(typeof(SymbolTradeQuotesViewModelFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ISymbolTradeQuotesViewModelFactory) });
			}
			// The key is the Receiver interface, but the implementation is
			// BalanceLineShowStatusPanelSettingReporterService, passed with both the Receiver and
			// the Reporter interfaces. A lookup by the Reporter interface's FullName matches no
			// branch in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalanceLineShowStatusPanelSettingReceiverService")
			{
				return CreateRegistrations(typeof(BalanceLineShowStatusPanelSettingReporterService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IBalanceLineShowStatusPanelSettingReceiverService), typeof(IBalanceLineShowStatusPanelSettingReporterService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.IMainThreadBbspTargetViewModel")
			{
				return CreateRegistrations(typeof(MainThreadBbspTargetViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IMainThreadBbspTargetViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciExpansionMessageStrategy")
			{
				return CreateRegistrations(typeof(FibonacciExpansionMessageStrategy), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IFibonacciExpansionMessageStrategy) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IArrowLineDrawingPlacementStrategy")
			{
				return CreateRegistrations(typeof(ArrowLineDrawingPlacementStrategy), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IArrowLineDrawingPlacementStrategy) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IGetPixelCoordinatesForPitchforkService")
			{
				return CreateRegistrations(typeof(GetPixelCoordinatesForPitchforkService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IGetPixelCoordinatesForPitchforkService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.EmailConfirmation.IConfirmationRequiredDialogService")
			{
				return CreateRegistrations(typeof(ConfirmationRequiredDialogService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IConfirmationRequiredDialogService) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// Seven keys, tied with GetRegistrations476 for the largest bucket in this file. Three of
		/// its entries spell out a full namespace inside typeof.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations477(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Watchlist.ICurrentWatchlistSymbolRepository")
			{
				return CreateRegistrations(typeof(CurrentWatchlistSymbolRepository), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ICurrentWatchlistSymbolRepository) });
			}
			// The implementation is written with its full namespace,
			// Mobile.Infrastructure.Instrumentation, which the using directives don't import. The
			// interface resolves through the imported Mobile.Domain.Instrumentation namespace.
			if (serviceType.FullName == "Mobile.Domain.Instrumentation.IStartupPerformanceLogService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.StartupPerformanceLogService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IStartupPerformanceLogService) });
			}
			// ChatAttachmentStatusService, named in full from Mobile.Infrastructure.CId.Chat, is
			// passed with both the status provider and the status updater interfaces. Only the
			// provider name is a key here, so a lookup by the updater's name falls through to
			// EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatAttachmentStatusProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatAttachmentStatusService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater) });
			}
			// The interface lives in Mobile.AlgoModel.Indicators.Settings, which is not among the
			// using directives. The typeof spells that namespace out, and it matches the key
			// string character for character.
			if (serviceType.FullName == "Mobile.AlgoModel.Indicators.Settings.IUIThreadIndicatorService")
			{
				return CreateRegistrations(typeof(UIThreadIndicatorService), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(Mobile.AlgoModel.Indicators.Settings.IUIThreadIndicatorService) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.CidStateMachine.IAutoCreateAccountErrorHandleStrategyService")
			{
				return CreateRegistrations(typeof(AutoCreateAccountErrorHandleStrategyService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IAutoCreateAccountErrorHandleStrategyService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IMultiAppBackStackService")
			{
				return CreateRegistrations(typeof(MultiAppBackStackService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IMultiAppBackStackService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContextValueSource")
			{
				return CreateRegistrations(typeof(EntryPriceContextValueSource), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IEntryPriceContextValueSource) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// Mixes Singleton and per-scope entries. The InstanceKind is fixed per key, so a given
		/// type always gets the same kind from this method.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations478(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.RenkoBars.IOriginRestrictions")
			{
				return CreateRegistrations(typeof(MobileOriginRestrictions), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IOriginRestrictions) });
			}
			if (serviceType.FullName == "Mobile.Domain.Repositories.IAccountCreationGuiSettingsStorage")
			{
				return CreateRegistrations(typeof(AccountCreationGuiSettingsStorage), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IAccountCreationGuiSettingsStorage) });
			}
			// The interface's namespace is imported, yet the typeof still qualifies it in full. It
			// names the same type, and its full name equals the key string.
			if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IMainThreadDataManagerSynchronizationService")
			{
				return CreateRegistrations(typeof(MainThreadDataManagerSynchronizationService), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(Mobile.AlgoModel.DataManager.IMainThreadDataManagerSynchronizationService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Commands.Orders.ICancelPendingOrderSingleTapCommand")
			{
				return CreateRegistrations(typeof(CancelPendingOrderSingleTapCommand), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(ICancelPendingOrderSingleTapCommand) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IRectangleDrawingPlacementStrategy")
			{
				return CreateRegistrations(typeof(RectangleDrawingPlacementStrategy), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IRectangleDrawingPlacementStrategy) });
			}

			return EmptyArray;
		}

		private static SingleThreadComponentRegistration[] GetRegistrations479(Type serviceType)
		{
			// Bucket 479 has a single key, so any other type passed here gets EmptyArray.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IExistingPositionPrototypeFactory")
			{
				return CreateRegistrations(typeof(ExistingPositionPrototypeFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IExistingPositionPrototypeFactory) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// Four keys; the first is the only entry in these methods that passes Owned.Exteded.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations480(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.ICopyAvailableRequestsStatusReader")
			{
				// The key is the Reader interface, but the implementation also serves
				// ICopyAvailableRequestsStatusService. One registration gives read-only access and
				// full access to the same service; the key matches GetRegistrations for the Service
				// (Owned.Exteded), so both names give the one instance.
				return CreateRegistrations(typeof(CopyAvailableRequestsStatusService), InstanceKind.Singleton, Owned.Exteded, new Type[] { typeof(ICopyAvailableRequestsStatusReader), typeof(ICopyAvailableRequestsStatusService) });
			}
			// ChatMarkMessagesAsReadMonitor is named with its full namespace,
			// Mobile.Infrastructure.Chat.MarkMessagesAsRead, which is not imported. Its interface
			// comes from the imported ChatApp view-model namespace.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatMarkMessagesAsReadMonitor")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Chat.MarkMessagesAsRead.ChatMarkMessagesAsReadMonitor), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IChatMarkMessagesAsReadMonitor) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.Shapes.IIsLineTappedService")
			{
				return CreateRegistrations(typeof(IsLineTappedService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IIsLineTappedService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Help.ISendCopyHelpEmailService")
			{
				return CreateRegistrations(typeof(SendCopyHelpEmailService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ISendCopyHelpEmailService) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// Every entry here passes a one-element service array, so each implementation goes only
		/// with the interface it was looked up by.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations481(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataPromiseWrapperFactory")
			{
				return CreateRegistrations(typeof(GetHistoricalDataPromiseWrapperFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IGetHistoricalDataPromiseWrapperFactory) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IAttributeRequester")
			{
				return CreateRegistrations(typeof(AttributeRequester), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IAttributeRequester) });
			}
			// The implementation's name, SymbolStatusContextValueSource, differs from the
			// interface's. Matching uses only the interface string, so the class name plays no
			// part in finding this entry.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Status.ISymbolStatusValueSource")
			{
				return CreateRegistrations(typeof(SymbolStatusContextValueSource), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(ISymbolStatusValueSource) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolWithSparkChartViewModel")
			{
				return CreateRegistrations(typeof(WatchlistSymbolWithSparkChartViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IWatchlistSymbolWithSparkChartViewModel) });
			}

			return EmptyArray;
		}

		private static SingleThreadComponentRegistration[] GetRegistrations482(Type serviceType)
		{
			// ServerConnectionManager is passed with four service types, but only
			// ICurrentTraderAccountProvider is the key. A request by IServerConnectionManager,
			// IServerCommunicator or IServerConnectionStatusProvider finds no branch in this
			// method and gets EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.User.ICurrentTraderAccountProvider")
			{
				return CreateRegistrations(typeof(ServerConnectionManager), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IServerConnectionManager), typeof(ICurrentTraderAccountProvider), typeof(IServerCommunicator), typeof(IServerConnectionStatusProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterLinkGenerationValueSource")
			{
				return CreateRegistrations(typeof(PartnerCenterLinkGenerationValueSource), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IPartnerCenterLinkGenerationValueSource) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IDrawingParameterCollectionFactory")
			{
				return CreateRegistrations(typeof(DrawingParameterCollectionFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IDrawingParameterCollectionFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ITextDrawingPlacementStrategy")
			{
				return CreateRegistrations(typeof(TextDrawingPlacementStrategy), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ITextDrawingPlacementStrategy) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// The four keys here come from four different namespaces, so a bucket does not group
		/// services by namespace.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations483(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Account.LegalEntities.ILegalEntitiesRepository")
			{
				return CreateRegistrations(typeof(LegalEntitiesRepository), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ILegalEntitiesRepository) });
			}
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateLiveOrGoBackToDemoTutorialState")
			{
				return CreateRegistrations(typeof(ActivateLiveOrGoBackToDemoTutorialState), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IActivateLiveOrGoBackToDemoTutorialState) });
			}
			if (serviceType.FullName == "Mobile.Domain.Connection.Reconnect.ISocketHealthyCheckDaemon")
			{
				return CreateRegistrations(typeof(SocketHealthyCheckDaemon), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ISocketHealthyCheckDaemon) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ContextWatcher.IPositionRepositoryContextFactory")
			{
				return CreateRegistrations(typeof(PositionRepositoryContextFactory), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IPositionRepositoryContextFactory) });
			}

			return EmptyArray;
		}

		/// <summary>
		/// This bucket uses all three InstanceKind values: a Transient handler, two Singletons and
		/// a per-scope view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations484(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Connection.Handlers.Inbound.IFinalInboundHandler")
			{
				// One per pipeline, as its export says: a shared one hands every connection's replies to all of them.
				return CreateRegistrations(typeof(FinalInboundHandler), InstanceKind.Transient, Owned.Yes, new Type[] { typeof(IFinalInboundHandler) });
			}
			// The key string follows the interface's actual namespace,
			// Mobile.Infrastructure.Repositories.Countries, because that is what FullName returns
			// for it.
			if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Countries.IFundsManagementRestrictedCountriesAlpha2CodesProvider")
			{
				return CreateRegistrations(typeof(FundsManagementRestrictedCountriesAlpha2CodesProvider), InstanceKind.Singleton, Owned.No, new Type[] { typeof(IFundsManagementRestrictedCountriesAlpha2CodesProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ISetPixelCoordinatesForTriangleShapesService")
			{
				return CreateRegistrations(typeof(SetPixelCoordinatesForTriangleShapesService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(ISetPixelCoordinatesForTriangleShapesService) });
			}
			// Like the market depth page entry, the concrete PriceAlertViewModel is passed beside
			// its interface, but the only key is the interface string. The class's FullName ends
			// in PriceAlertViewModel rather than IPriceAlertViewModel, so a request by the class
			// matches no branch here.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertViewModel")
			{
				return CreateRegistrations(typeof(PriceAlertViewModel), InstanceKind.SingleInstancePerScope, Owned.Yes, new Type[] { typeof(IPriceAlertViewModel), typeof(PriceAlertViewModel) });
			}

			// Last check in this file. A type not named by any branch above gets EmptyArray from
			// whichever of these methods it is passed to.
			return EmptyArray;
		}
	}
}
