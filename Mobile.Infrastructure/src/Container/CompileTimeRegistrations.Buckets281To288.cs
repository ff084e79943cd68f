/*
 * Maps a requested service Type to the registrations that can satisfy it, one static method per
 * group of service names. Each GetRegistrationsNNN method compares serviceType.FullName against a
 * fixed list of strings. On the first match it passes CreateRegistrations the implementation type,
 * an InstanceKind, an Owned flag and every service type that registration should answer for. When
 * nothing matches, the method returns the shared EmptyArray, not null. The methods keep no state
 * between calls and can be called in any order, since each reads only its argument and EmptyArray.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;

using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Container.Services;

using Core.Mapper;



namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
		/// <summary>
		/// Comparisons are exact, case-sensitive string matches on Type.FullName, and the first
		/// match returns. A null serviceType throws NullReferenceException before any branch runs.
		/// A type whose FullName is null, such as an open generic parameter, matches nothing and
		/// gets EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations281(Type serviceType)
		{
			// Branch order within a method has no effect while every FullName is distinct. If a
			// duplicate string were added, only the earlier branch would ever be reached.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.IGuiSettingsTranslator")
			{
				// The pattern throughout is that PerContainer registrations use Owned.No, so the
				// container keeps and disposes the shared instance. Transient ones use Owned.Yes,
				// so every caller gets its own instance and the duty to release it. Pairing
				// PerContainer with Owned.Yes would let one caller dispose an instance that others
				// still use.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.GuiSettings.GuiSettingsTranslator), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.GuiSettings.IGuiSettingsTranslator));
			}
			
			// The interface is in Mobile.Domain.Chat, but the implementation comes from
			// Mobile.Infrastructure.CId.Chat. Searching the interface's namespace will not find
			// the class that gets built.
			if(serviceType.FullName == "Mobile.Domain.Chat.ISendChatMessageService")
			{
				// The service type list holds only ISendChatMessageService. A request whose
				// FullName is SendChatMessageService matches no branch in this method and falls
				// through to EmptyArray.
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.SendChatMessageService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Chat.ISendChatMessageService));
			}
			
			// Only the interface name is tested here. The concrete AppleHiddenEmailValueSource
			// sits in the same namespace but is not among the service types passed below.
			if(serviceType.FullName == "Mobile.ViewModels.Services.AppleHiddenEmail.IAppleHiddenEmailValueSource")
			{
				// Because the kind is PerContainer, every consumer that resolves
				// IAppleHiddenEmailValueSource from one container gets the same instance and sees
				// the same state.
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.AppleHiddenEmail.AppleHiddenEmailValueSource), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.AppleHiddenEmail.IAppleHiddenEmailValueSource));
			}
			
			// The literal must equal Type.FullName character for character. FullName joins
			// namespaces and the type with '.', but a nested type would use '+', so renaming or
			// nesting this interface silently turns the branch into a miss.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateThreePointsRenderingModelService")
			{
				// The implementation shares the interface's namespace. That makes this one of the
				// plain one-interface, one-class bindings in this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.DuplicateThreePointsRenderingModelService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateThreePointsRenderingModelService));
			}
			
			// Although the service type list also names the concrete InviteLinkTabViewModel, this
			// method tests only the interface string. A Type whose FullName is the concrete class
			// reaches none of the branches here and gets EmptyArray from this method.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteLink.IInviteLinkTabViewModel")
			{
				// The concrete class is listed as a service type next to its interface, so this
				// registration covers requests for either type. Each resolve gets a fresh instance
				// that the caller owns and must dispose if it is disposable.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteLink.InviteLinkTabViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InviteLink.IInviteLinkTabViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteLink.InviteLinkTabViewModel));
			}
			
			// EmptyArray means this method has no registration for the type. It is a normal
			// result, not an error, and callers must treat an empty array as "not registered
			// here".
			return EmptyArray;
		}
		
		/// <summary>
		/// Uses the same first-match lookup as GetRegistrations281 over four other service names.
		/// Every literal differs from those in the other methods, so a Type matched elsewhere gets
		/// EmptyArray here.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations282(Type serviceType)
		{
			// A PerContainer factory is shared, so any products it creates come from one factory
			// instance per container.
			if(serviceType.FullName == "Mobile.ViewModels.ValueSources.Profit.IExpectedMarginInDepositAssetValueSourceFactory")
			{
				// The implementation has the interface's name without the leading I, in the same
				// namespace.
				return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.Profit.ExpectedMarginInDepositAssetValueSourceFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.ValueSources.Profit.IExpectedMarginInDepositAssetValueSourceFactory));
			}
			
			// The string includes the full Navigation namespace. A request for a type of the same
			// short name in another namespace does not match.
			if(serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IThreadZoneAwareInitializationService")
			{
				// PerContainer and Owned.No, so one instance per container serves every consumer
				// of IThreadZoneAwareInitializationService.
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.ThreadZoneAwareInitializationService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.Navigation.IThreadZoneAwareInitializationService));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderTradeNoMoneyPopupNotification")
			{
				// The popup notification is Transient, so each display builds a new instance that
				// the caller owns.
				return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.PendingOrderTradeNoMoneyPopupNotification), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderTradeNoMoneyPopupNotification));
			}
			
			// The matched interface lives under Kyc.Properties.Selectable.Factories. The
			// implementation below comes from the same namespace.
			if(serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IListPropertiesFactory")
			{
				// A single shared factory instance is built per container for
				// IListPropertiesFactory.
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.ListPropertiesFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IListPropertiesFactory));
			}
			
			// This is reached for every Type not named above, including the concrete classes,
			// because each branch here lists only its interface as a service type.
			return EmptyArray;
		}
		
		/// <summary>
		/// Holds seven service names, more than the other methods in this file. The cost is one
		/// FullName read and one string comparison per branch until a match, so a miss runs all
		/// seven comparisons.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations283(Type serviceType)
		{
			// The match is on the tick corrector's interface. Its implementation is a shared
			// PerContainer instance in the same Ticks namespace.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Ticks.ITickDataDeltaCorrector")
			{
				// With Owned.No the caller does not own this instance, so it should not be
				// released by any one consumer.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Ticks.TickDataDeltaCorrector), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.Ticks.ITickDataDeltaCorrector));
			}
			
			// The namespace path includes BestProxy.Iterator, and the literal must reproduce it
			// exactly, dots included.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.IBestTradingProxySequenceFactory")
			{
				// The sequence factory is shared per container, so every request for
				// IBestTradingProxySequenceFactory receives the same factory object.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.BestTradingProxySequenceFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.IBestTradingProxySequenceFactory));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartPeriodSeparatorsOptionViewModel")
			{
				// Option view models are Transient and caller-owned, so each chart options screen
				// gets its own instance.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartPeriodSeparatorsOptionViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Chart.Options.IChartPeriodSeparatorsOptionViewModel));
			}
			
			// This factory and the placement strategy below both serve pitchfork drawings, and
			// both are registered as shared PerContainer instances.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IPitchforkParametersFactory")
			{
				// Only IPitchforkParametersFactory is listed as a service type. Requests for
				// PitchforkParametersFactory itself get EmptyArray from this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.PitchforkParametersFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IPitchforkParametersFactory));
			}
			
			// The Pitchfork sub-namespace under DrawingModels is part of the literal. Dropping it
			// would make the branch never match.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkPlacementStrategy")
			{
				// One shared strategy instance per container is handed to every consumer of
				// IPitchforkPlacementStrategy.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkPlacementStrategy), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkPlacementStrategy));
			}
			
			// The validator is registered as shared, so any state it keeps between validations
			// would be seen by every consumer.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModelValidator")
			{
				// The implementation is in the same History.Filter namespace as its interface.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModelValidator), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModelValidator));
			}
			
			// This provider is Transient and Owned.Yes, unlike the PerContainer validator just
			// above. Each request builds a new provider that the requester owns.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.IFollowerActionMenuItemsProvider")
			{
				// Only the interface is listed as a service type, so the concrete
				// FollowerActionMenuItemsProvider is not reachable through this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.FollowerActionMenuItemsProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.IFollowerActionMenuItemsProvider));
			}
			
			// This is returned for any Type outside the seven names above.
			return EmptyArray;
		}
		
		/// <summary>
		/// Mixes shared and per-request registrations over seven service names. Each branch returns
		/// at once, so at most one registration set comes back per call.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations284(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop.IReadLoopInboundHandler")
			{
				// A read-loop handler is Transient and caller-owned, so every connection pipeline
				// that resolves it gets its own instance and no state is shared.
				return CreateRegistrations(typeof(Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop.ReadLoopInboundHandler), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop.IReadLoopInboundHandler));
			}
			
			// The interface lives in Mobile.Domain.Chart.ChartSource, but the class built comes
			// from Mobile.Infrastructure.Server.ChartSource.
			if(serviceType.FullName == "Mobile.Domain.Chart.ChartSource.IChartSourceRepository")
			{
				// PerContainer means one repository instance per container backs every
				// IChartSourceRepository consumer.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.ChartSourceRepository), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Chart.ChartSource.IChartSourceRepository));
			}
			
			// The interface is in the Domain tutorial namespace and the implementation in the
			// Infrastructure tutorial namespace. Both share the StateMachine.TutorialStates path.
			if(serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsSwitchToLiveAccountTutorialState")
			{
				// Tutorial states are Transient, so entering the state again builds a fresh object
				// rather than reusing an earlier one.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.LetsSwitchToLiveAccountTutorialState), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsSwitchToLiveAccountTutorialState));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.IStopLossPriceLimitValueSourceFactory")
			{
				// This factory is Transient and Owned.Yes, unlike most factories here, which are
				// PerContainer. Each consumer gets its own factory and is responsible for
				// releasing it.
				return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.StopLossPriceLimitValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.IStopLossPriceLimitValueSourceFactory));
			}
			
			// This provider is Transient and caller-owned, so each consumer gets its own instance
			// rather than one shared per container.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IUIThreadTransformationsProvider")
			{
				// Only IUIThreadTransformationsProvider is listed, so a request for the concrete
				// UIThreadTransformationsProvider gets EmptyArray here.
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadTransformationsProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Chart.Drawings.IUIThreadTransformationsProvider));
			}
			
			// The concrete view model is both the requested service and the implementation, with
			// no interface. Requests for any interface of this class do not match here.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.CopyDealDetailsPageViewModel")
			{
				// The same type appears as implementation and as the only service type, so only a
				// request for this exact class resolves through this branch.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.CopyDealDetailsPageViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.CopyDealDetailsPageViewModel));
			}
			
			// The validator is shared per container. Compare the Transient providers in this
			// method, which are built fresh on every request.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsValidator")
			{
				// The implementation shares the AddFunds namespace with its interface.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsValidator), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsValidator));
			}
			
			// This is reached for every Type other than the seven names above.
			return EmptyArray;
		}
		
		/// <summary>
		/// This is the largest method in this file, with twelve branches. A miss runs all twelve
		/// FullName comparisons before EmptyArray is returned.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations285(Type serviceType)
		{
			// The factory and its interface share the Followers.Account namespace inside
			// Mobile.Domain.
			if(serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyOnDemandEventSubscriptionFactory")
			{
				// One factory instance per container serves every request for
				// ICopyOnDemandEventSubscriptionFactory.
				return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.Account.CopyOnDemandEventSubscriptionFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Copy.Followers.Account.ICopyOnDemandEventSubscriptionFactory));
			}
			
			// The event source is PerContainer, so every subscriber that resolves
			// INewBpaEventSource from one container gets the same source object.
			if(serviceType.FullName == "Mobile.Domain.Connection.NewBpa.INewBpaEventSource")
			{
				// Owned.No keeps consumers from owning this shared event source.
				return CreateRegistrations(typeof(Mobile.Domain.Connection.NewBpa.NewBpaEventSource), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Connection.NewBpa.INewBpaEventSource));
			}
			
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Connection.Actions.IPartnerRequestPromise")
			{
				// Each request for a partner request promise gets a new caller-owned object.
				// Sharing one would let completions from different requests interfere.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.Actions.PartnerRequestPromise), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.Infrastructure.Server.Connection.Actions.IPartnerRequestPromise));
			}
			
			// The interface is in Mobile.Domain.Tutorial and the implementation in
			// Mobile.Infrastructure.Tutorial.
			if(serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialProgressBarValueService")
			{
				// One shared progress value service per container.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.TutorialProgressBarValueService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Tutorial.ITutorialProgressBarValueService));
			}
			
			// Interface and implementation are both in Mobile.Infrastructure.Chart, and the loader
			// is shared per container.
			if(serviceType.FullName == "Mobile.Infrastructure.Chart.IChartsLoader")
			{
				// Only IChartsLoader is listed, so the concrete ChartsLoader type is not matched
				// here.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.ChartsLoader), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Chart.IChartsLoader));
			}
			
			// The factory is shared PerContainer, so every consumer of ISymbolInfoProvidersFactory
			// calls into one instance.
			if(serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Factories.ISymbolInfoProvidersFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.Providers.Factories.SymbolInfoProvidersFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Symbols.Info.Providers.Factories.ISymbolInfoProvidersFactory));
			}
			
			// The literal carries the Navigation.Factory path in full.
			if(serviceType.FullName == "Mobile.ViewModels.Services.Navigation.Factory.IMenuItemsObservableCollectionFactory")
			{
				// One instance per container for IMenuItemsObservableCollectionFactory.
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.Factory.MenuItemsObservableCollectionFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.Navigation.Factory.IMenuItemsObservableCollectionFactory));
			}
			
			if(serviceType.FullName == "Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider")
			{
				// The requested type is IAggregatedPositionStateProvider, but the implementation
				// comes from the ViewModels persistence namespace. The registration also lists
				// IMobileAggregatedPositionModeService as a service type, so one PerContainer
				// registration stands for both interfaces.
				return CreateRegistrations(typeof(Mobile.ViewModels.Persistence.MobileAggregatedPositionModeService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService), typeof(Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider));
			}
			
			// The persistence service is shared per container, like the other services in this
			// method.
			if(serviceType.FullName == "Mobile.ViewModels.Dialogs.ColorPicker.Mode.IColorSelectionModePersistenceService")
			{
				// The implementation is in the same ColorPicker.Mode namespace as the interface.
				return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.ColorPicker.Mode.ColorSelectionModePersistenceService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Dialogs.ColorPicker.Mode.IColorSelectionModePersistenceService));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel")
			{
				// The match is on the concrete class name, not on ISymbolPositionsTabViewModel.
				// The interface appears only in the service type list, so a request made through
				// the interface is not matched by this branch.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel));
			}
			
			// The menu item view model is Transient and caller-owned, so each menu build resolves
			// a new item.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Refer.IReferMenuItemViewModel")
			{
				// Only IReferMenuItemViewModel is listed as a service type.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Refer.ReferMenuItemViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Menu.Items.Refer.IReferMenuItemViewModel));
			}
			
			// The renderer is in Mobile.Views rather than Mobile.ViewModels, and it is registered
			// as one shared instance per container.
			if(serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.ILineShapeRenderer")
			{
				// Owned.No means consumers of ILineShapeRenderer do not own the shared renderer.
				return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.LineShapeRenderer), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Views.Drawings.ShapeRenderers.ILineShapeRenderer));
			}
			
			// Unlike every other branch, this one passes InstanceKind.FactoryImplicit and writes
			// its types with the global:: prefix. The prefix makes the compiler resolve Mobile and
			// Core from the root namespace, so a namespace or type with one of those names nested
			// inside Mobile.Infrastructure.Container cannot capture them. With no braces, the
			// single return statement is the whole body of the if, and a match returns just as in
			// the braced branches.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerStartedCreatedCopyingItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyFollowerStartedCreatedCopyingItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerStartedCreatedCopyingItemViewModel));
			// This is returned when none of the twelve names matched, including a request for
			// CopyFollowerStartedCreatedCopyingItemViewModel by its concrete name.
			return EmptyArray;
		}
		
		/// <summary>
		/// Holds nine service names, most bound as shared PerContainer instances. The command and
		/// the toolbar item view model are built per request.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations286(Type serviceType)
		{
			// Interface and implementation are both in Mobile.Domain.Copy.StrategyProviders.Roi.
			if(serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderRoiService")
			{
				// One ROI service instance per container serves all requests for
				// IStrategyProviderRoiService.
				return CreateRegistrations(typeof(Mobile.Domain.Copy.StrategyProviders.Roi.StrategyProviderRoiService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderRoiService));
			}
			
			// The literal includes the CId.Authentication path, matching the mixed-case namespace
			// segment exactly, because string comparison here is case-sensitive.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.ICidReloginService")
			{
				// The relogin service is shared per container, so every consumer drives the same
				// instance.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CidReloginService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICidReloginService));
			}
			
			// This value source is PerContainer, so all consumers observe one shared instance.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.ValueSources.IAppCollectionVisibleOnCurrentScreenValueSource")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ValueSources.AppCollectionVisibleOnCurrentScreenValueSource), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.ValueSources.IAppCollectionVisibleOnCurrentScreenValueSource));
			}
			
			// The watchlist view model factory is shared, while the add-symbols command below is
			// built per request.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistSymbolViewModelFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolViewModelFactory));
			}
			
			// The command is Transient and Owned.Yes, so each consumer gets a new command object
			// that it owns.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IAddSymbolsCommand")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.AddSymbolsCommand), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IAddSymbolsCommand));
			}
			
			// The factory is shared per container and sits in the same Cards namespace as its
			// interface.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.IDealDetailsCardViewModelsFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.DealDetailsCardViewModelsFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.IDealDetailsCardViewModelsFactory));
			}
			
			// One default amount provider instance per container answers
			// IFundsManagementDefaultAmountProvider.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementDefaultAmountProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementDefaultAmountProvider), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementDefaultAmountProvider));
			}
			
			// The group view model factory is PerContainer and is registered only under its
			// interface.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementsGroupViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.EmailStatementsGroupViewModelFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementsGroupViewModelFactory));
			}
			
			// The toolbar item view model is Transient and caller-owned, matching the other item
			// view models in this file.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetSymbolAliasesToolbarItemViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.Target.BlotterTargetSymbolAliasesToolbarItemViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetSymbolAliasesToolbarItemViewModel));
			}
			
			// This is reached for any Type not named in the nine branches above.
			return EmptyArray;
		}
		
		/// <summary>
		/// Holds five service names. The first is a closed generic interface whose FullName embeds
		/// its type argument.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations287(Type serviceType)
		{
			// For a closed generic type, FullName is the generic name, a backtick and the arity,
			// then each type argument in double brackets as an assembly-qualified name. For
			// example, IRepositoryItemsEventsListener<IPosition> yields the string above. If the
			// assembly name, version, culture or public key token of IPosition's assembly changes,
			// this literal no longer matches and the request gets EmptyArray.
			if(serviceType.FullName == "Mobile.Domain.Repositories.Collections.IRepositoryItemsEventsListener`1[[Mobile.Domain.Trading.Positions.IPosition, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The request is made through the listener interface, but the component built is
				// AggregatedPositionRepository, which also stands for
				// IAggregatedPositionRepository. Both service types appear in the list, so
				// removing either one changes what this single PerContainer registration covers.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.AggregatedPositionRepository), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionRepository), typeof(Mobile.Domain.Repositories.Collections.IRepositoryItemsEventsListener<Mobile.Domain.Trading.Positions.IPosition>));
			}
			
			if(serviceType.FullName == "Mobile.Domain.Copy.Equity.IFollowerEquityDataSourceFactory")
			{
				// This is a Transient, caller-owned factory, so no factory state is shared between
				// consumers.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Copy.EquityChart.FollowerEquityDataSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.Domain.Copy.Equity.IFollowerEquityDataSourceFactory));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.TestTools.BugTemplate.IShareBugTemplateLinkCommand")
			{
				// A test-tools command is registered in the same table as production services,
				// with a fresh caller-owned instance per request.
				return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.BugTemplate.ShareBugTemplateLinkCommand), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.TestTools.BugTemplate.IShareBugTemplateLinkCommand));
			}
			
			// The availability provider is shared per container and registered only under its
			// interface.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ICopyAccountAvailabilityProvider")
			{
				// Owned.No means no single consumer owns the shared provider.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.CopyAccountAvailabilityProvider), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ICopyAccountAvailabilityProvider));
			}
			
			// Only the interface name is tested, even though the service type list below names
			// ManageProfileViewModel first and the interface second. A request by the concrete
			// class name gets EmptyArray from this method.
			if(serviceType.FullName == "Mobile.ViewModels.Accounts.IManageProfileViewModel")
			{
				// Transient with Owned.Yes, so each profile screen gets its own view model, which
				// the requester owns.
				return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.ManageProfileViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Accounts.ManageProfileViewModel), typeof(Mobile.ViewModels.Accounts.IManageProfileViewModel));
			}
			
			return EmptyArray;
		}
		
		/// <summary>
		/// Holds eight service names. All are PerContainer except the daily change value source and
		/// the grouped accounts collection, which are built per request.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations288(Type serviceType)
		{
			// The cache path provider is shared per container, so every consumer asks the same
			// instance for cache paths.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCachePathProvider")
			{
				// Interface and implementation share the ChartSource.Cache namespace.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.Cache.ChartSourceFileCachePathProvider), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceFileCachePathProvider));
			}
			
			// The translator is registered as one shared instance per container.
			if(serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderFollowersChartTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Translators.StrategyProviderFollowersChartTranslator), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Translators.IStrategyProviderFollowersChartTranslator));
			}
			
			// The literal reproduces a long Analytic.Events namespace path exactly. Any segment
			// rename stops the match.
			if(serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAlertPricePropertyProvider")
			{
				// One property provider instance per container answers
				// IAlertPricePropertyProvider.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.AlertPricePropertyProvider), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAlertPricePropertyProvider));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Symbols.DailyChange.IDailyChangeValueSource")
			{
				// The implementation class name (DailyChangeContextValueSource) does not mirror
				// the interface name. Search by the interface, not by the class name, when tracing
				// this binding.
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.DailyChange.DailyChangeContextValueSource), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Symbols.DailyChange.IDailyChangeValueSource));
			}
			
			// The interface is in Mobile.Domain.PopupNotifications, but the factory built comes
			// from the ViewModels notifications namespace.
			if(serviceType.FullName == "Mobile.Domain.PopupNotifications.IHangingPopupNotificationFactory")
			{
				// The factory is shared per container, so all popup requests go through one
				// factory instance.
				return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.HangingPopupNotificationFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.Domain.PopupNotifications.IHangingPopupNotificationFactory));
			}
			
			// This factory is PerContainer and registered only under its interface.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.IFormattedOrderSizeValueSourceFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.FormattedOrderSizeValueSourceFactory), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.IFormattedOrderSizeValueSourceFactory));
			}
			
			// The adjust service is shared per container, so every consumer changes watchlist
			// membership through one instance.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsAdjustService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.SymbolInWatchlistsAdjustService), Core.Container.Attributes.InstanceKind.PerContainer, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsAdjustService));
			}
			
			if(serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountsGroupedViewModelCollection")
			{
				// The grouped accounts collection is Transient, so every consumer holds its own
				// collection and must release it.
				return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.TradingAccountsGroupedViewModelCollection), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Accounts.ITradingAccountsGroupedViewModelCollection));
			}
			
			// This is returned for any Type outside these eight names, as in every method of this
			// file.
			return EmptyArray;
		}
		
	}
}
