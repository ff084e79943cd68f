/*
 * Maps a requested service type to its container registrations by comparing the type's FullName,
 * as an ordinal, case-sensitive string, against the fixed names tested in each numbered bucket
 * method. On a match the method returns the result of CreateRegistrations, built from four things:
 * one implementation type, an InstanceKind, an Owned value, and the array of service types that
 * registration answers for. When no name matches, it returns EmptyArray. The bucket methods are
 * private static and keep no state of their own, so they can be called in any order. Within each
 * method the tested names are distinct, so at most one branch can match and the order of the if
 * blocks never changes the result.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using System.Collections.Generic;
using Core.Container.Registry;
using System;
using System.CodeDom.Compiler;

namespace Mobile.Infrastructure.Container
{

	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{

		/// <summary>
		/// Each bucket reads only serviceType.FullName. A null serviceType throws
		/// NullReferenceException at the first comparison. FullName puts a plus sign before the
		/// name of a nested type and adds bracketed argument names for a closed generic type. None
		/// of the literals in this document contain either character, so such types fall through to
		/// EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations390(Type serviceType)
		{
			// DisconnectedSentRequest is its own implementation and lists only itself as a service
			// type, so only the concrete name resolves it. Like every Singleton here except the
			// ELRONEX provider, it pairs InstanceKind.Singleton with Owned.Shared.
			if (serviceType.FullName == "Mobile.Connection.Connection.ServerRequests.DisconnectedSentRequest")
			{
				return CreateRegistrations(typeof(Mobile.Connection.Connection.ServerRequests.DisconnectedSentRequest), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.Connection.Connection.ServerRequests.DisconnectedSentRequest)
				});
			}
			// Keyed on the Domain interface, while the implementation comes from the matching
			// Infrastructure tutorial namespace. The other two tutorial states in this document,
			// realize profit or loss and net profit loss column, use the same Singleton and
			// Owned.Shared pair.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IChooseCurrencyTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ChooseCurrencyTutorialState), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IChooseCurrencyTutorialState)
				});
			}
			// The factory gets InstanceKind.Default with Owned.Default. Every Default kind in this
			// document is paired with Owned.Default, and what Default means is decided inside
			// CreateRegistrations, not here.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Watcher.ISymbolContextWatcherFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Watcher.SymbolContextWatcherFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Symbols.Watcher.ISymbolContextWatcherFactory)
				});
			}
			// The test is on the concrete class name, not on
			// IStrategyProviderDetailsTabbedViewModel. Asking this method for the interface
			// therefore returns EmptyArray, even though the registration lists that interface;
			// only a request for the class reaches it.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel")
			{
				// The last argument lists every service type this registration answers for. Here
				// it lists both the interface and the class; transient as under the interface: the
				// back stack disposes the screen it closes.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel), InstanceKind.Transient, Owned.Yes, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel),
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel)
				});
			}
			// Reached when none of the four names match, and also when FullName is null, because
			// string equality with a null operand yields false rather than throwing.
			return EmptyArray;
		}

		/// <summary>
		/// Two plain interface-to-implementation mappings, both Default and Default. Only interface
		/// names are tested, so a request for ChartSourceFileCacheProvider itself gets EmptyArray
		/// here.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations391(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCacheProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.Cache.ChartSourceFileCacheProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCacheProvider)
				});
			}
			// The drawing levels sheet factory answers only for its interface; the concrete
			// factory of the same namespace is never matched by name.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IDrawingLevelsSheetElementCollectionFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.DrawingLevelsSheetElementCollectionFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IDrawingLevelsSheetElementCollectionFactory)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Three mappings: a translator, a tutorial state and a tab provider factory, mixing
		/// Default and Singleton kinds in one bucket.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations392(Type serviceType)
		{
			// The translator interface and its implementation share a namespace, and the
			// registration exposes only the interface.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoOrderToOrderAsyncTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.ProtoOrderToOrderAsyncTranslator), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Infrastructure.Server.Translators.IProtoOrderToOrderAsyncTranslator)
				});
			}
			// Kept as Singleton with Owned.Shared, the same pair as the choose currency tutorial
			// state in the first bucket.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeProfitOrLossTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.RealizeProfitOrLossTutorialState), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeProfitOrLossTutorialState)
				});
			}
			// A request for ModifyPositionTabProviderFactory by class name matches nothing in this
			// method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionTabProviderFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionTabProviderFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionTabProviderFactory)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Six names are tested top to bottom. A request for IStrategyContextFactory, the last,
		/// matches after five failed comparisons; a name that is not here is compared six times
		/// before EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations393(Type serviceType)
		{
			// The implementation from the Server.Repositories namespace answers for the Domain
			// repository interface.
			if (serviceType.FullName == "Mobile.Domain.Repositories.IPartnerRepository")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.PartnerRepository), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Repositories.IPartnerRepository)
				});
			}
			// Maps the CId email alert repository interface to CIdEmailAlertsRepository, whose
			// name differs from the interface by the plural Alerts.
			if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.ICIdEmailAlertRepository")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.CIdEmailAlertsRepository), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.CId.EmailAlerts.ICIdEmailAlertRepository)
				});
			}
			// The interface sits under Infrastructure.Server.Services, while the implementation is
			// MobileDeviceNameProvider from Infrastructure.Services. A lookup by the
			// implementation's name finds nothing here.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Services.IDeviceNameProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.MobileDeviceNameProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Infrastructure.Server.Services.IDeviceNameProvider)
				});
			}
			// Keyed on the concrete class name, while the array also lists
			// ISymbolOverviewViewModel. A request naming only the interface does not match in this
			// method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewViewModel),
					typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewViewModel)
				});
			}
			// Keyed on the interface, with the class listed only in the service array. A lookup by
			// InviteAppViewModel's own name therefore returns EmptyArray from this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppViewModel")
			{
				// Transient as its Export: the back stack disposes the screen it closes.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel), InstanceKind.Transient, Owned.Yes, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppViewModel),
					typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel)
				});
			}
			// The copying strategy context factory is a Default mapping exposed through its
			// interface only.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStrategyContextFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StrategyContextFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStrategyContextFactory)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Four unrelated mappings. The first maps a Core.Tools localization interface rather than
		/// a Mobile one, so a bucket is not tied to one namespace.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations395(Type serviceType)
		{
			// ICurrentCultureProvider and CurrentCultureProvider share the Core.Tools.Localization
			// namespace.
			if (serviceType.FullName == "Core.Tools.Localization.ICurrentCultureProvider")
			{
				return CreateRegistrations(typeof(Core.Tools.Localization.CurrentCultureProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Core.Tools.Localization.ICurrentCultureProvider)
				});
			}
			// The follower time weighted ROI request service maps from the Domain interface to the
			// Infrastructure implementation.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Roi.IFollowerTimeWeightedRoiRequestService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Roi.FollowerTimeWeightedRoiRequestService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Copy.Followers.Roi.IFollowerTimeWeightedRoiRequestService)
				});
			}
			// The closing deal duration calculator answers only for its interface; its class name
			// is not tested.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealDurationDisplayStringCalculator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.ClosingDealDurationDisplayStringCalculator), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealDurationDisplayStringCalculator)
				});
			}
			// This view model is registered as Singleton with Owned.Shared and answers only for
			// its interface, unlike the view models above that also list their class.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatDraftAttachmentViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatDraftAttachmentViewModel), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatDraftAttachmentViewModel)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Four mappings, two of them Singleton: the swap properties provider and the find symbol
		/// tree view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations396(Type serviceType)
		{
			// The swap properties provider is Singleton and Shared, exposed through
			// ISwapPropertiesProvider only.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Swap.ISwapPropertiesProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.Providers.Swap.SwapPropertiesProvider), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Symbols.Info.Providers.Swap.ISwapPropertiesProvider)
				});
			}
			// The trade side aware expected margin factory is a Default mapping with a single
			// service type.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.TradeSideAwareExpectedMarginDescriptionValueSourceFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSourceFactory)
				});
			}
			// The sync service keeps the same long name for interface and class, apart from the
			// leading I.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.ClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService)
				});
			}
			// Keyed on IFindSymbolTreeViewModel with the class also listed. A class-name request
			// does not match here, even though the registration answers for that class.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolTreeViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolTreeViewModel), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolTreeViewModel),
					typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolTreeViewModel)
				});
			}
			// Reached for any name other than the four tested above.
			return EmptyArray;
		}

		/// <summary>
		/// Three interface-to-implementation mappings, all Default and Default, so this method
		/// never yields a Singleton registration.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations397(Type serviceType)
		{
			// The followers statistic service implementation comes from
			// Infrastructure.Repositories, not from Infrastructure.Copy.
			if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IStrategyProviderFollowersStatisticService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.StrategyProviderFollowersStatisticService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Copy.StrategyProviders.IStrategyProviderFollowersStatisticService)
				});
			}
			// An analytic event property provider registered through its interface; both names
			// share the Properties.Providers namespace.
			if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider)
				});
			}
			// The chart frame period comparer is registered like the other Default services, under
			// its interface only.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodItemComparer")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodItemComparer), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodItemComparer)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Four mappings, of which only the Y transformation calculation service is Singleton.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations398(Type serviceType)
		{
			// ICidProfileUpdateService comes from Domain.CId.Account, while
			// CidProfileUpdateService comes from Infrastructure.Server.CId.
			if (serviceType.FullName == "Mobile.Domain.CId.Account.ICidProfileUpdateService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.CId.CidProfileUpdateService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.CId.Account.ICidProfileUpdateService)
				});
			}
			// The modify position state provider is a Default mapping under its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Orders.Modify.Position.IModifyPositionStateProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Orders.Modify.Position.ModifyPositionStateProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Orders.Modify.Position.IModifyPositionStateProvider)
				});
			}
			// Singleton with Owned.Shared, exposed through its interface only.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainPanelYTransformationCalculationService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.MainPanelYTransformationCalculationService), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Services.IMainPanelYTransformationCalculationService)
				});
			}
			// The triangle interaction strategy is Default, unlike the Singleton transformation
			// service just above it.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITriangleInteractionStrategy")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.TriangleInteractionStrategy), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITriangleInteractionStrategy)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Five names; the last entry differs from the rest in Owned value and in how its arguments
		/// are written.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations399(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerEquityProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Equity.FollowerEquityProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Copy.Followers.Equity.IFollowerEquityProvider)
				});
			}
			// The pending order protection validity factory maps to a class of the same name
			// without the leading I.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionIsValidValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.PendingOrderProtectionIsValidValueSourceFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionIsValidValueSourceFactory)
				});
			}
			// The chart ask option view model is Singleton and Shared, under its interface only.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartAskOptionViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartAskOptionViewModel), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Options.IChartAskOptionViewModel)
				});
			}
			// The add indicator view model factory is a Default mapping.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IAddIndicatorViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.AddIndicatorViewModelFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IAddIndicatorViewModelFactory)
				});
			}
			// The only entry in this document that uses Owned.Container. It is written with
			// global:: qualified names and a fixed-size Type[1], which builds the same one-element
			// Type array as the initialisers elsewhere. A request for ElronexUrlTemplatesProvider
			// itself returns EmptyArray.
			if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexUrlTemplatesProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.ELRONEX.ElronexUrlTemplatesProvider), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.CId.ELRONEX.IElronexUrlTemplatesProvider) });
			}
			return EmptyArray;
		}

		/// <summary>
		/// Three mappings, two of them Singleton with Owned.Shared.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations400(Type serviceType)
		{
			// The net profit loss column tutorial state follows the same Singleton and Shared
			// pattern as the other tutorial states here.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INetProfitLossColumnTutorialState")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.NetProfitLossColumnTutorialState), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.INetProfitLossColumnTutorialState)
				});
			}
			// IFakeStakeFormatter maps to FakeStakeFormatter in the same namespace, as a Default
			// registration.
			if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.IFakeStakeFormatter")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Formatting.FakeStakeFormatter), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Instrumentation.Formatting.IFakeStakeFormatter)
				});
			}
			// The leverage info message visibility value source is Singleton and Shared, answering
			// only for its interface.
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountLeverageInfoMessageVisibilityValueSource")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountLeverageInfoMessageVisibilityValueSource), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountLeverageInfoMessageVisibilityValueSource)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Six names. The last is the single PerResolve registration in this document.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations401(Type serviceType)
		{
			// The GSL schedule service and its interface both live in a Domain namespace. It is
			// the only implementation in this document taken from Domain.
			if (serviceType.FullName == "Mobile.Domain.Symbols.GuaranteedStopLoss.IGslScheduleService")
			{
				return CreateRegistrations(typeof(Mobile.Domain.Symbols.GuaranteedStopLoss.GslScheduleService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Symbols.GuaranteedStopLoss.IGslScheduleService)
				});
			}
			// The CId error translator pairs an interface and class from
			// Connection.Connection.CId.Translators.
			if (serviceType.FullName == "Mobile.Connection.Connection.CId.Translators.ICIdErrorTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Connection.Connection.CId.Translators.CIdErrorTranslator), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Connection.Connection.CId.Translators.ICIdErrorTranslator)
				});
			}
			// IAlgoActivator maps to MobileAlgoActivator in the same Mobile.AlgoModel.Metadata
			// namespace.
			if (serviceType.FullName == "Mobile.AlgoModel.Metadata.IAlgoActivator")
			{
				return CreateRegistrations(typeof(Mobile.AlgoModel.Metadata.MobileAlgoActivator), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.AlgoModel.Metadata.IAlgoActivator)
				});
			}
			// The indicator value UI thread view model factory is a Default mapping under its
			// interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorValueUIThreadViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.IndicatorValueUIThreadViewModelFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Panels.Title.IIndicatorValueUIThreadViewModelFactory)
				});
			}
			// The guaranteed stop loss minimum distance factory answers only for its interface
			// name.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IGuaranteedStopLossMinDistanceValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.GuaranteedStopLossMinDistanceValueSourceFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IGuaranteedStopLossMinDistanceValueSourceFactory)
				});
			}
			// Tab view model with only its interface listed; one per copy app, as the copying tab
			// (its Export shares it within the Copy scope, which no container here opens).
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IFavoriteStrategyProvidersTabViewModel")
			{
				// The only InstanceKind.PerResolve in this document. As with every Transient and
				// PerDependency entry here, it is paired with Owned.Yes.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.FavoriteStrategyProvidersTabViewModel), InstanceKind.PerResolve, Owned.Yes, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IFavoriteStrategyProvidersTabViewModel)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// This bucket holds a single name. Any other service type, including
		/// IMarketDepthPageViewModel, which the registration lists, falls through to EmptyArray
		/// because only the class name is tested.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations402(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel")
			{
				// Transient as its Export: the back stack disposes the screen it closes.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel), InstanceKind.Transient, Owned.Yes, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthPageViewModel),
					typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// With seven names this is the longest chain here. An unmatched type is compared seven
		/// times, and IFollowerGeneralCardViewModel, the last, matches only after six failed
		/// comparisons.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations403(Type serviceType)
		{
			// ActiveStateClockService is the only Default registration in this document with two
			// service types, listing both its Domain interface and its own Infrastructure class.
			if (serviceType.FullName == "Mobile.Domain.Time.IActiveStateClockService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.ActiveStateClockService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Time.IActiveStateClockService),
					typeof(Mobile.Infrastructure.Services.ActiveStateClockService)
				});
			}
			// IQrLinkWrapper comes from ViewModels.Services, while its implementation
			// QrLinkWrapper comes from Infrastructure.Services.
			if (serviceType.FullName == "Mobile.ViewModels.Services.IQrLinkWrapper")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.QrLinkWrapper), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Services.IQrLinkWrapper)
				});
			}
			// The sponsor product platform is Singleton and Shared, exposed through its interface
			// only.
			if (serviceType.FullName == "Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductPlatform")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Invite.SponsorProducts.SponsorProductPlatform), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductPlatform)
				});
			}
			// The server trade statistics view model factory is a Default mapping.
			if (serviceType.FullName == "Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticsViewModelFactory), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsViewModelFactory)
				});
			}
			// Keyed on the interface, with the concrete tab view model also listed, so one
			// registration covers both names; one per dependency as its Export: each trade app
			// disposes its own tabs.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IMainHistoryTabViewModel")
			{
				// The only InstanceKind.PerDependency in this document, paired with Owned.Yes as
				// every other non-Singleton, non-Default entry here is.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel), InstanceKind.PerDependency, Owned.Yes, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.TradeApp.History.IMainHistoryTabViewModel),
					typeof(Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel)
				});
			}
			// The strategy providers view mode service is registered as Default under its
			// interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProvidersViewModeService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.StrategyProvidersViewModeService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProvidersViewModeService)
				});
			}
			// The follower general card view model is Singleton and Shared and lists only its
			// interface, so its class name never matches.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard.IFollowerGeneralCardViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard.FollowerGeneralCardViewModel), InstanceKind.Singleton, Owned.Shared, new Type[]
				{
					typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard.IFollowerGeneralCardViewModel)
				});
			}
			return EmptyArray;
		}

		/// <summary>
		/// Four interface-to-implementation mappings, all Default, each with one service type. A
		/// request for any implementation name here returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations404(Type serviceType)
		{
			// IBrokerIsAvailableInCurrentConfigurationProvider from Domain.Broker maps to an
			// implementation in Infrastructure.Server.Account.
			if (serviceType.FullName == "Mobile.Domain.Broker.IBrokerIsAvailableInCurrentConfigurationProvider")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Account.BrokerIsAvailableInCurrentConfigurationProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Broker.IBrokerIsAvailableInCurrentConfigurationProvider)
				});
			}
			// The copy accounts repository maps from the Domain interface to the
			// Infrastructure.Copy implementation.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountsRepository")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Account.CopyAccountsRepository), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.Domain.Copy.Followers.Account.ICopyAccountsRepository)
				});
			}
			// The current symbol context service answers only for ICurrentSymbolContextService.
			if (serviceType.FullName == "Mobile.ViewModels.Services.CurrentSymbol.ICurrentSymbolContextService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.CurrentSymbol.CurrentSymbolContextService), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Services.CurrentSymbol.ICurrentSymbolContextService)
				});
			}
			// The drawing placement strategy provider is Default, like the rest of this bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingPlacementStrategyProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingPlacementStrategyProvider), InstanceKind.Default, Owned.Default, new Type[]
				{
					typeof(Mobile.ViewModels.Chart.Drawings.IDrawingPlacementStrategyProvider)
				});
			}
			// End of the last bucket: a name matched by none of its four tests comes back as
			// EmptyArray.
			return EmptyArray;
		}
	}
}
