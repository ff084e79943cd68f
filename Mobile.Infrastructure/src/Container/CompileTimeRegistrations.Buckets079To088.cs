/*
 * Maps a requested service type, by the exact text of its FullName, to the registration data for
 * the class that serves it. The ten numbered lookup methods of this CompileTimeRegistrations part
 * do the mapping. Each method runs a chain of string comparisons and, on the first match, passes
 * CreateRegistrations the implementation type, an InstanceKind, an Owned value and the array of
 * service types that class is exposed as. A name a method doesn't list yields EmptyArray, and no
 * method keeps state or calls another, so they can be called in any order. Across this file
 * NotAnInstance always comes with InternallyControlled and Singleton always with
 * ContainerControlled.
 */
using Core.Container.Registry;
using System;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Answers for six names. FullName is compared with ordinal, case-sensitive string
		/// equality, so a name that differs only in case or in one namespace segment finds nothing.
		/// serviceType itself must not be null, since FullName is read before any comparison. A
		/// type whose FullName is null, such as a generic type parameter, compares false against
		/// every literal and reaches EmptyArray instead of throwing.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations79(Type serviceType)
		{
			// The lookup is by the interface, and the service list holds only that interface. A
			// request naming the concrete StartCopyingRulesFactory matches no literal in this
			// method and falls through to EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.IStartCopyingRulesFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.StartCopyingRulesFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.IStartCopyingRulesFactory),  });
			}
			// The interface and its TradingProxyListFilterService share one namespace. The literal
			// must repeat it exactly, down to the doubled Server segment, or the branch never
			// fires.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.Server.ITradingProxyListFilterService")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.Server.TradingProxyListFilterService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Server.Connections.Server.ITradingProxyListFilterService),  });
			}
			// This branch is keyed on the concrete GuiSettingsLoadingFailedNotificator itself, and
			// the class is also its own single service type. There is no interface name it can be
			// found by in this method.
			if (serviceType.FullName == "Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.CId.GuiSettingsLoadingFailedNotificator),  });
			}
			// The key and the class sit in the same ViewModels.Services namespace. Only the
			// interface goes into the service array.
			if (serviceType.FullName == "Mobile.ViewModels.Services.IAccountConfirmationRequiredCheckService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.AccountConfirmationRequiredCheckService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Services.IAccountConfirmationRequiredCheckService),  });
			}
			// Like the other factory entries in this file, this one is registered as NotAnInstance
			// with InternallyControlled ownership.
			if (serviceType.FullName == "Mobile.ViewModels.Notifications.Factories.INotificationViewModelsFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Notifications.Factories.NotificationViewModelsFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Notifications.Factories.INotificationViewModelsFactory),  });
			}
			// Worked case: typeof(ISetPixelCoordinatesForRectangleShapesService).FullName is
			// exactly this dotted string, so the method returns here. A nested type would carry a
			// '+' in its FullName and could never match a dotted literal like this one.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.ISetPixelCoordinatesForRectangleShapesService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.SetPixelCoordinatesForRectangleShapesService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.ISetPixelCoordinatesForRectangleShapesService),  });
			}
			// Reached only when none of the six literals matched. Every method in this file ends
			// the same way, returning EmptyArray instead of null, so callers can treat a miss as
			// an empty result.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for six names. Only its first, brace-less branch pairs SingleInstancePerTheGraph
		/// with Owned.TheGraph, and no other branch in the file uses that pairing. The remaining
		/// five use the NotAnInstance or Singleton pairings seen elsewhere.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations80(Type serviceType)
		{

		 	// The lookup key is the interface, yet the concrete ElronexResetPasswordViewModel is
		 	// listed as a service too. Code holding either type can share the one instance kept
		 	// for the graph. The CId and Elronex segments must match the real namespace exactly,
		 	// including case.
		 	if(serviceType.FullName == "Mobile.ViewModels.CId.Elronex.IElronexResetPasswordViewModel")
		 		return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Elronex.ElronexResetPasswordViewModel), global::Core.Container.Attributes.InstanceKind.SingleInstancePerTheGraph, global::Core.Container.Build.Owned.TheGraph,new [] {typeof(global::Mobile.ViewModels.CId.Elronex.IElronexResetPasswordViewModel), typeof(global::Mobile.ViewModels.CId.Elronex.ElronexResetPasswordViewModel)});
			// This name comes right after the brace-less branch. Since that branch returns
			// whenever it matches, the order of the two checks makes no difference to the result.
			if (serviceType.FullName == "Mobile.Infrastructure.Chart.IChartJsonLoader")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.ChartJsonLoader), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Chart.IChartJsonLoader),  });
			}
			// The key is IMobileSymbolQuotesViewModelFactory, but the class built is
			// ThreadSafeSymbolQuotesViewModelFactory, listed under two interfaces. A request
			// naming IThreadSafeSymbolQuotesViewModelFactory matches no literal here and ends at
			// EmptyArray.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.ThreadSafeSymbolQuotesViewModelFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Symbols.IThreadSafeSymbolQuotesViewModelFactory), typeof(global::Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory),  });
			}
			// Singleton paired with ContainerControlled, as for every Singleton in this file. Only
			// the interface is listed as a service type.
			if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.FluidOnBoardingRibbonViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel),  });
			}
			// The key lives in CreateAccount, but the class comes from CreateAccount.Demo. If
			// either type is renamed or moved, the typeof expressions stop compiling but the
			// string literal doesn't. The literal must therefore be edited by hand to keep the
			// lookup working.
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.ICreateLiveAccountPropertiesStorage")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Demo.CreateLiveAccountPropertiesStorage), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.CreateAccount.ICreateLiveAccountPropertiesStorage),  });
			}
			// A Singleton view model, exposed only as IChartPositionsOptionViewModel.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartPositionsOptionViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Options.ChartPositionsOptionViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Options.IChartPositionsOptionViewModel),  });
			}
			// Reached when none of the six names matched, including the brace-less first branch.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for nine names, the most of any method here. Each literal appears once, so the
		/// first match is the only possible match, and a new entry can go anywhere before the final
		/// return.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations81(Type serviceType)
		{
			// The factory class sits beside its interface in Mobile.Domain.Protection.
			if (serviceType.FullName == "Mobile.Domain.Protection.IPendingOrderProtectionFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Protection.PendingOrderProtectionFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Protection.IPendingOrderProtectionFactory),  });
			}
			// Both ILastEditedFibonacciLevels and its class come from the Levels namespace under
			// FibonacciRetracement.
			if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciRetracement.Levels.ILastEditedFibonacciLevels")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Drawings.FibonacciRetracement.Levels.LastEditedFibonacciLevels), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Drawings.FibonacciRetracement.Levels.ILastEditedFibonacciLevels),  });
			}
			if (serviceType.FullName == "Mobile.Domain.Account.ISharingStatusDetectionService")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Account.SharingStatusDetectionService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Account.ISharingStatusDetectionService),  });
			}
			// This literal spells the namespace segment Connections. The class for
			// IUserCountryProvider in another method is in Server.Connection, without the s, and
			// the two must not be mixed up when editing.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.CId.ICIdConnectionNameProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.CId.CIdConnectionNameProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Server.Connections.CId.ICIdConnectionNameProvider),  });
			}
			// The key is a Domain interface, but the class comes from
			// Infrastructure.Notifications, and the array lists a ViewModels interface,
			// IMobileNotificationAggregator, before the key. Only IPopupNotificationService is
			// compared here.
			if (serviceType.FullName == "Mobile.Domain.PopupNotifications.IPopupNotificationService")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Notifications.PopupNotificationService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Notifications.IMobileNotificationAggregator), typeof(global::Mobile.Domain.PopupNotifications.IPopupNotificationService),  });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IBlotterRoiListTranslator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Translators.BlotterRoiListTranslator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Blotter.Translators.IBlotterRoiListTranslator),  });
			}
			// A provider registered NotAnInstance, exposed only through
			// IBrokerSpecificStringsProvider.
			if (serviceType.FullName == "Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Localization.BrokerSpecificStringsProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider),  });
			}
			// The class resolved is FavoriteChartFramePeriodViewModel, whose name doesn't mirror
			// the IChartFramePeriodViewModel key. Renaming the interface to match the class would
			// break this literal.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IChartFramePeriodViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Settings.FavoriteChartFramePeriodViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Settings.IChartFramePeriodViewModel),  });
			}
			// Keyed on the concrete ChatAppViewModel, while the array also lists
			// IChatAppViewModel. A request naming IChatAppViewModel therefore matches no literal
			// in this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel), typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel),  });
			}
			// Reached when none of the nine names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for five names, four of them NotAnInstance and the last a Singleton.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations82(Type serviceType)
		{
			// An asynchronous position translator registered NotAnInstance. Its interface and
			// class share the Server.Translators namespace.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoPositionToPositionAsyncTranslator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.ProtoPositionToPositionAsyncTranslator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Server.Translators.IProtoPositionToPositionAsyncTranslator),  });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IEmploymentAreaTranslator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.EmploymentAreaTranslator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.IEmploymentAreaTranslator),  });
			}
			// The QR code generator's key and class both come from Infrastructure.Services.QrCode.
			if (serviceType.FullName == "Mobile.Infrastructure.Services.QrCode.IQrCodeGenerator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.QrCode.QrCodeGenerator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Services.QrCode.IQrCodeGenerator),  });
			}
			// The Mementoes spelling appears in both the literal and the typeof. Any rename must
			// change the two together.
			if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingPriority")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Persistence.PersistenceService.MementoesLoadingPriority), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingPriority),  });
			}
			// The only Singleton in this method, exposed just as IIndicatorYTransformation.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorYTransformation")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IndicatorYTransformation), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorYTransformation),  });
			}
			// Reached when none of the five names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for five names, three of them Singleton view models or notifications.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations83(Type serviceType)
		{
			// The class is PendingOrderPartiallyFilledPopupNotification, which adds Popup to the
			// key's name. Both the interface and the concrete class are listed as service types.
			if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderPartiallyFilledNotification")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.PendingOrderPartiallyFilledPopupNotification), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderPartiallyFilledNotification), typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.PendingOrderPartiallyFilledPopupNotification),  });
			}
			// This is the text-shape counterpart of the rectangle entry in the first method, also
			// registered NotAnInstance.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ISetPixelCoordinatesForTextShapesService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.SetPixelCoordinatesForTextShapesService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ISetPixelCoordinatesForTextShapesService),  });
			}
			// The ExtendedCloseFilteredPositionsViewModel singleton is exposed only through its
			// interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IExtendedCloseFilteredPositionsViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ExtendedCloseFilteredPositionsViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IExtendedCloseFilteredPositionsViewModel),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealViewModelFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelFactory),  });
			}
			// This account sharing view model is a Singleton, unlike the NotAnInstance
			// ISharingStatusDetectionService in the Domain layer.
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.IAccountSharingStatusGroupViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.AccountSharingStatusGroupViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Accounts.IAccountSharingStatusGroupViewModel),  });
			}
			// Reached when none of the five names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for six names.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations84(Type serviceType)
		{
			// The key is ICachedTraderAccountsFromAllBrokersRepository, but the class is
			// AccountsFromAllBrokersRepository from Infrastructure.Server.Connection.CId. That
			// class is exposed under two interfaces, with IAccountsFromAllBrokersRepository listed
			// first and not looked up here.
			if (serviceType.FullName == "Mobile.Domain.Repositories.Account.ICachedTraderAccountsFromAllBrokersRepository")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.AccountsFromAllBrokersRepository), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Repositories.Account.IAccountsFromAllBrokersRepository), typeof(global::Mobile.Domain.Repositories.Account.ICachedTraderAccountsFromAllBrokersRepository),  });
			}
			// This is the longest literal in the method. A single wrong character anywhere in its
			// dotted path means the analytic property provider is never found.
			if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInCidUserAnalyticEventPropertyProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.LoggedInCidUserAnalyticEventPropertyProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ILoggedInCidUserAnalyticEventPropertyProvider),  });
			}
			// A validator registered NotAnInstance and exposed only through
			// IKycProfileMinAgeValidator.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IKycProfileMinAgeValidator")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.KycProfileMinAgeValidator), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IKycProfileMinAgeValidator),  });
			}
			// Command objects in this file, this one and DeleteAccountCommand, are registered as
			// Singleton.
			if (serviceType.FullName == "Mobile.ViewModels.Commands.IShowEulaCommand")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.ShowEulaCommand), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Commands.IShowEulaCommand),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetTutorialViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartOptionsSheetTutorialViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetTutorialViewModel),  });
			}
			// The Fibonacci fan levels service, with the arc variant in the next method, follows
			// the same NotAnInstance pattern.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelsService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.FibonacciFanLevelsService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelsService),  });
			}
			// Reached when none of the six names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for four names. Its last branch is the only one in the file registered
		/// PerDependency with Owned.Externally.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations85(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Quality.IProxyQualityService")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Quality.ProxyQualityService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Quality.IProxyQualityService),  });
			}
			// The key interface is in Domain.Trade, while the class comes from
			// Infrastructure.Margin.
			if (serviceType.FullName == "Mobile.Domain.Trade.IExpectedMarginRepository")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Margin.ExpectedMarginRepository), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Trade.IExpectedMarginRepository),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcLevelsService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.FibonacciArcLevelsService), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcLevelsService),  });
			}
			// The pairing here, PerDependency with Owned.Externally, appears nowhere else among
			// these ten methods.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel")
			{
				// The view model is exposed as both its interface and its concrete type: a new page for
				// each navigation, as the entry for the concrete type (the back stack disposes it).
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel),  });
			}
			// Reached when none of the four names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for two names, the fewest of any method here.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations86(Type serviceType)
		{
			// The key is in Domain.Symbols.Exchangers, but the class comes from
			// Infrastructure.Symbols.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.ISymbolsForConversionCachedProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Symbols.SymbolsForConversionCachedProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Symbols.Exchangers.ISymbolsForConversionCachedProvider),  });
			}
			// Exposed only as the UI-thread provider interface and registered NotAnInstance.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IColorConfigurationForCurrentThemeUIThreadProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Colors.ColorConfigurationForCurrentThemeUIThreadProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Chart.Colors.IColorConfigurationForCurrentThemeUIThreadProvider),  });
			}
			// Reached when neither name matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for eight names.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations87(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IKycProfileManagementRiskScoringProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.ProfileManagement.KycProfileManagementRiskScoringProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.ProfileManagement.IKycProfileManagementRiskScoringProvider),  });
			}
			// The key is Domain.CId.Geo, but the class comes from
			// Infrastructure.Server.Connection.CId.Geo.
			if (serviceType.FullName == "Mobile.Domain.CId.Geo.IUserCountryProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Geo.UserCountryProvider), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.CId.Geo.IUserCountryProvider),  });
			}
			// The partner deal view model is a Singleton, while the trade history DealViewModel is
			// served through a NotAnInstance factory.
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerDealViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerDealViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerDealViewModel),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountFormViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountFormViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountFormViewModel),  });
			}
			// Keyed on the concrete CIdLoginViewModelValidator, which is also its sole service
			// type. There is no interface to look it up by here.
			if (serviceType.FullName == "Mobile.ViewModels.CId.CIdLoginViewModelValidator")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.CIdLoginViewModelValidator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.CId.CIdLoginViewModelValidator),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.IDealDetailsResultsFormatterFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.DealDetailsResultsFormatterFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.IDealDetailsResultsFormatterFactory),  });
			}
			// Like the other factories here, the add funds notification factory is registered
			// NotAnInstance.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications.IAddFundsResultsNotificationFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications.AddFundsResultsNotificationFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications.IAddFundsResultsNotificationFactory),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.BottomMenu.IBottomMenuChatAppItemViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.BottomMenu.BottomMenuChatAppItemViewModel), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Apps.BottomMenu.IBottomMenuChatAppItemViewModel),  });
			}
			// Reached when none of the eight names matched.
			return EmptyArray;
		}

		/// <summary>
		/// Answers for five names.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations88(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.IStrategyAlreadyCopiedValueSourceFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.StrategyAlreadyCopiedValueSourceFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.IStrategyAlreadyCopiedValueSourceFactory),  });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Identification.IAnalyticIdentificationMonitor")
			{
				// The class is MobileAnalyticIdentificationMonitor, whose Mobile prefix isn't in
				// the key's type name.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.Identification.MobileAnalyticIdentificationMonitor), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.Infrastructure.Analytic.Monitors.Identification.IAnalyticIdentificationMonitor),  });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.IFakeStakeViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.FakeStakeViewModelFactory), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Controls.SizeControl.FakeStakeControl.IFakeStakeViewModelFactory),  });
			}
			// A Singleton command exposed only through IDeleteAccountCommand.
			if (serviceType.FullName == "Mobile.ViewModels.Commands.ManageAccount.IDeleteAccountCommand")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.ManageAccount.DeleteAccountCommand), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.Commands.ManageAccount.IDeleteAccountCommand),  });
			}
			// A value source registered NotAnInstance, keyed on its interface in the
			// Menu.Items.LeverageChangeRequest namespace.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.ILeverageChangeRequestAvailabilityValueSource")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.LeverageChangeRequestAvailabilityValueSource), Core.Container.Attributes.InstanceKind.NotAnInstance, Core.Container.Build.Owned.InternallyControlled, new [] { typeof(global::Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest.ILeverageChangeRequestAvailabilityValueSource),  });
			}
			// Reached when none of the five names matched, the same no-match result as every other
			// method here.
			return EmptyArray;
		}
	}
}
