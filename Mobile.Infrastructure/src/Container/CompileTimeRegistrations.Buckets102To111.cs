/*
 * Maps a requested service type to its container registrations, spread over ten private static
 * methods of the same shape. Each method compares serviceType.FullName with a fixed list of names,
 * using the ordinal, case-sensitive string ==. On the first match it returns what
 * CreateRegistrations builds from an implementation type, an InstanceKind, an Owned value and the
 * service types the registration covers; any other name falls through to the shared EmptyArray.
 * The methods share no state besides EmptyArray and CreateRegistrations, so the order in which
 * they are called changes nothing, and each one answers only the names it lists.
 */
using System;
using Core.Container;
using Core.Container.Registry;
using Core.Container.Build;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Answers five names, all InstanceKind.Singleton with Owned.Exteded. The tests run top to
		/// bottom and stop at the first hit, but no name repeats within a method, so their order
		/// never changes a result. A null serviceType throws NullReferenceException at the first
		/// FullName read. A type whose FullName is null, such as a generic type parameter, equals
		/// none of the literals and gets EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations102(Type serviceType)
		{
			// Matching is by string, not by Type identity. If a type is renamed or moved, the code
			// still compiles, but its lookup drops to EmptyArray until this literal is changed
			// too. Two distinct types with the same full name from different assemblies would both
			// match.
			if(serviceType.FullName == "Mobile.Infrastructure.Connection.OAuthLoginTimeoutErrorReporter")
			{
				// The concrete class is the key, the implementation and the only service type at
				// once, so no interface request reaches it through this method.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.OAuthLoginTimeoutErrorReporter), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Connection.OAuthLoginTimeoutErrorReporter), }) ;
			}
			// The key is the interface, and the implementation class named below is used as it
			// stands. A request for that class itself gets EmptyArray here.
			if(serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkParser")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.FirebaseDynamicFirebaseDynamicLinkParser), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseDynamicLinkParser), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.IShareAccountDialogService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Dialogs.ShareAccountDialogService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.Dialogs.IShareAccountDialogService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentFileNameProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentFileNameProvider), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentFileNameProvider), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Automate.IAutomateAppViewModel")
			{
				// Both the interface and AutomateAppViewModel are passed as service types, yet
				// only the interface name is tested. A direct request for the class therefore
				// returns EmptyArray from this method.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Automate.AutomateAppViewModel), InstanceKind.Singleton, Owned.Exteded, new [] {  typeof(Mobile.ViewModels.Apps.Automate.IAutomateAppViewModel), typeof(Mobile.ViewModels.Apps.Automate.AutomateAppViewModel) }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers four names. For example, typeof(IPushFilter) fails the first test, matches the
		/// second and gets a Singleton PushFilter registration, while typeof(PushFilter) passes
		/// every test and gets EmptyArray. In this file every Singleton line passes Owned.Exteded
		/// and every SingleThread line passes Owned.Connectional.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations103(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Domain.Repositories.Account.IAvailableTradingAccountsRepository")
			{
				return CreateRegistrations(typeof(Mobile.Domain.Repositories.Account.AvailableTradingAccountsRepository), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Repositories.Account.IAvailableTradingAccountsRepository), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushFilter")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.PushFilter), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Pushes.Messages.IPushFilter), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IAddNewBlotterItemsService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.AddNewBlotterItemsService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Blotter.Items.IAddNewBlotterItemsService), }) ;
			}
			// This is the file's first SingleThread registration. Like every SingleThread line
			// here, it pairs with Owned.Connectional rather than Owned.Exteded.
			if(serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.IKycAttachmentHandler")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.KycAttachmentHandler), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler.IKycAttachmentHandler), }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers seven names and mixes four instance kinds: Singleton, SingleThread, Transient
		/// and FactoryImplicit. The last test is written in a different call form from the rest.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations104(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateDemoPromise")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.CreateDemoAndLiveAuthenticateDemoPromise), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateDemoPromise), }) ;
			}
			// The key interface lives under Mobile.ViewModels, while the implementation comes from
			// Mobile.Infrastructure. The literal must follow the interface's namespace, not the
			// class's.
			if(serviceType.FullName == "Mobile.ViewModels.Services.Deeplink.IShareDeeplinkCreator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.ShareDeeplinkCreator), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.Deeplink.IShareDeeplinkCreator), }) ;
			}
			// The implementation's name differs from the interface's. Only
			// IFullScreenViewModelForOnePositionRegistrator is a key, so asking for
			// BackStackForOnePositionCleaner directly gets EmptyArray here.
			if(serviceType.FullName == "Mobile.ViewModels.Services.Navigation.BackStack.IFullScreenViewModelForOnePositionRegistrator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.BackStack.BackStackForOnePositionCleaner), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.Navigation.BackStack.IFullScreenViewModelForOnePositionRegistrator), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommand")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentCommand), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommand), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Levels.IBbspLevelViewModelFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Levels.BbspLevelViewModelFactory), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Levels.IBbspLevelViewModelFactory), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel")
			{
				// The concrete NewsDetailsViewModel is also a service type, but only the interface
				// name is tested. A direct request for the class returns EmptyArray from this
				// method.
				// Transient as its Export: the back stack disposes the screen it closes.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel), InstanceKind.Transient, Owned.Yes, new [] {  typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel) }) ;
			}
			// This test drops the braces, writes names with global::, and passes the single
			// service type directly instead of inside an array literal. The three lines in this
			// form are the only ones in the file that use InstanceKind.FactoryImplicit, and each
			// pairs it with Owned.Yes.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin.IPellaroLoginItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin.PellaroLoginItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin.IPellaroLoginItemViewModel));
			return EmptyArray;
		}

		/// <summary>
		/// Answers seven names: six singletons and one SingleThread chart provider.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations105(Type serviceType)
		{
			// The key is the domain interface, but the class that serves it sits in
			// Mobile.Infrastructure.Server.Quotes under a different name.
			if(serviceType.FullName == "Mobile.Domain.Symbols.Quotes.IQuoteSubscriptionService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Quotes.OptimizedQuoteSubscriptionService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Symbols.Quotes.IQuoteSubscriptionService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Services.Deeplink.IDeeplinkCreator")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.DeeplinkCreator), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.Deeplink.IDeeplinkCreator), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IProxyListSettingsStorage")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.BestProxy.ProxyListSettingsStorage), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Connection.BestProxy.IProxyListSettingsStorage), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IProtectionContextFactory")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.ProtectionContextFactory), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Chart.Trades.IProtectionContextFactory), }) ;
			}
			// This is the one SingleThread entry in this method, and it keeps the
			// Owned.Connectional pairing.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainPanelVisibleMinMaxProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.MainPanelVisibleMinMaxProvider), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Chart.Services.IMainPanelVisibleMinMaxProvider), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingAmountValidator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingAmountValidator), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingAmountValidator), }) ;
			}
			if(serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IEllipseFrameRenderer")
			{
				return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.EllipseFrameRenderer), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Views.Drawings.ShapeRenderers.IEllipseFrameRenderer), }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers six names. One of them registers a single implementation under two service
		/// types.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations106(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Infrastructure.Server.CreateAccount.ICreateDemoTraderAccountService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.CreateAccount.CreateDemoTraderAccountService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Server.CreateAccount.ICreateDemoTraderAccountService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Services.IUserShareLinkService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.UserShareLinkService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.IUserShareLinkService), }) ;
			}
			// The registration lists both ICopyAvailableRequestsStatusReader and
			// ICopyAvailableRequestsStatusService, but only the Service name is tested. A request
			// for the reader interface gets EmptyArray from this method.
			if(serviceType.FullName == "Mobile.Domain.Copy.ICopyAvailableRequestsStatusService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.CopyAvailableRequestsStatusService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusReader), typeof(Mobile.Domain.Copy.ICopyAvailableRequestsStatusService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.ITappedInRectangleBorderService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.TappedInRectangleBorderService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Chart.Panels.Drawings.Rectangle.ITappedInRectangleBorderService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IMobileExtraDataDownloader")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.LazyLoading.MobileExtraDataDownloader), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Chart.LazyLoading.IMobileExtraDataDownloader), }) ;
			}
			// As with AutomateAppViewModel, the class is passed as a second service type but is
			// not itself tested as a key.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Menu.INavigationHeaderViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.NavigationHeaderViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] {  typeof(Mobile.ViewModels.Apps.Menu.INavigationHeaderViewModel), typeof(Mobile.ViewModels.Apps.Menu.NavigationHeaderViewModel) }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers two names, both SingleThread view models.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations107(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.SymbolTradeViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModel), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatMessageAttachmentViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentViewModel), }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers nine names, the most of any method here apart from GetRegistrations110. Two of
		/// them are closed generic interfaces matched by their full type-argument spelling.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations108(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Partners.IChunkyItemsSourceSource`1[[Mobile.Domain.Partner.IntroducedTrader, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				// The typeof form here is compile-checked, but the literal above is not, so the
				// two can drift apart unnoticed.
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTradersItemSource), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.Infrastructure.Server.Partners.IChunkyItemsSourceSource<Mobile.Domain.Partner.IntroducedTrader>), }) ;
			}
			// Only the type argument differs from the previous key, PartnerDeal instead of
			// IntroducedTrader, so the two closed types never collide even though they share
			// IChunkyItemsSourceSource`1.
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Partners.IChunkyItemsSourceSource`1[[Mobile.Domain.Partner.PartnerDeal, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Partners.History.PartnerDealSource), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.Infrastructure.Server.Partners.IChunkyItemsSourceSource<Mobile.Domain.Partner.PartnerDeal>), }) ;
			}
			if(serviceType.FullName == "Mobile.Domain.Tutorial.IHasLiveAccountValueSource")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.HasLiveAccountValueSource), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Tutorial.IHasLiveAccountValueSource), }) ;
			}
			if(serviceType.FullName == "Mobile.Domain.Time.IUserTimeService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Time.UserTimeService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Time.IUserTimeService), }) ;
			}
			// A Core.Tools interface is served here by a class from Mobile.Infrastructure.
			if(serviceType.FullName == "Core.Tools.NotifyPropertyChanged.INotifyPropertyChangedRaiseStrategy")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.PropertyChanged.MobilePropertyChangedRaiseStrategy), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Core.Tools.NotifyPropertyChanged.INotifyPropertyChangedRaiseStrategy), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionsPageViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionsPageViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Chart.Options.IChartOptionsPageViewModel), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IBrokerTitleViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.BrokerTitleViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IBrokerTitleViewModel), }) ;
			}
			// This is the only InstanceKind.PerRequest line in the file, and it pairs with
			// Owned.Yes.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel")
			{
				// A concrete view model is its own key and its own only service type. No interface
				// request reaches it through this method.
				// Per request as its Export: the back stack disposes the screen it closes, so a shared one came back
				// disposed, its tabs no longer registered, and leaving it again stopped the navigation.
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel), InstanceKind.PerRequest, Owned.Yes, new [] { typeof(Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel), }) ;
			}
			// This uses the same brace-less global:: form as the FactoryImplicit line in
			// GetRegistrations104: one service type passed directly, with Owned.Yes.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Deposit.IDepositItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Deposit.DepositItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Deposit.IDepositItemViewModel));
			return EmptyArray;
		}

		/// <summary>
		/// Answers four names, each with a different InstanceKind: Singleton, SingleThread,
		/// PerResolve and Transient.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations109(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IThreePointsLineInteractionStrategy")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.ThreePointsLineInteractionStrategy), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IThreePointsLineInteractionStrategy), }) ;
			}
			// The SettingsTabViewModel class is listed as a second service type, but it is
			// reachable here only through the interface name.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Invite.Settings.ISettingsTabViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.Settings.SettingsTabViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] {  typeof(Mobile.ViewModels.Apps.Invite.Settings.ISettingsTabViewModel), typeof(Mobile.ViewModels.Apps.Invite.Settings.SettingsTabViewModel) }) ;
			}
			// This is the only InstanceKind.PerResolve line in the file. It keeps
			// Owned.Connectional, whereas the Transient and PerRequest lines around it mostly pass
			// Owned.Yes.
			if(serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositLiveViewModel")
			{
				// Per resolve as its Export: each funds screen has its own (the back stack disposes the one it closes).
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositLiveViewModel), InstanceKind.PerResolve, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositLiveViewModel), }) ;
			}
            // This is Transient like NewsDetailsViewModel and CreateDemoAccountViewModel, but it
            // passes Owned.No where those pass Owned.Yes. It also keeps an array literal, while
            // the other brace-less global:: lines pass one type directly.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex.IOpenMyElronexCommand")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex.OpenMyElronexCommand), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex.IOpenMyElronexCommand) });
			return EmptyArray;
		}

		/// <summary>
		/// Answers eleven names, the most of any method in the file. One of them is a concrete view
		/// model that is its own key.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations110(Type serviceType)
		{
			// The key's namespace is Core.Tools.Time.Ticks, but the implementation's is
			// Core.Tools.Implementation.Time.Tics. The literal must match the interface's spelling
			// exactly.
			if(serviceType.FullName == "Core.Tools.Time.Ticks.IIntTickProvider")
			{
				return CreateRegistrations(typeof(Core.Tools.Implementation.Time.Tics.IntTickProvider), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Core.Tools.Time.Ticks.IIntTickProvider), }) ;
			}
			if(serviceType.FullName == "Mobile.Connection.Connection.CId.Translators.ICIdErrorMessageTranslator")
			{
				return CreateRegistrations(typeof(Mobile.Connection.Connection.CId.Translators.CIdErrorMessageTranslator), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Connection.Connection.CId.Translators.ICIdErrorMessageTranslator), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.IGuiSettingsFormatterWithValidation")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.GuiSettings.GuiSettingsFormatterWithValidation), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Server.GuiSettings.IGuiSettingsFormatterWithValidation), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParser")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushParser), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParser), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Services.IAutomaticRedirectionTargetProvider")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Services.AutomaticRedirectionTargetProvider), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Services.IAutomaticRedirectionTargetProvider), }) ;
			}
			// The key sits directly in Mobile.ViewModels.CreateAccount, while the implementation
			// is nested several namespaces deeper. Moving that class needs no change to this
			// literal.
			if(serviceType.FullName == "Mobile.ViewModels.CreateAccount.ICreateLiveAccountMessages")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.TradingAccountsWindow.Pages.CreateAccount.CreateLiveAccountMessages), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.CreateAccount.ICreateLiveAccountMessages), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountViewModel")
			{
				// The key is the concrete class itself; transient: the back stack disposes the
				// screen it closes, and each opening gets its own CreateDemoAccountViewModel.
				return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountViewModel), InstanceKind.Transient, Owned.Yes, new [] { typeof(Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountViewModel), }) ;
			}
			// This is SingleThread with Owned.Connectional, like the other chart and toolbar view
			// models in this method.
			if(serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IUpdateMainThreadDrawingService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.UpdateMainThreadDrawingService), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IUpdateMainThreadDrawingService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IShareOrderToolbarItemViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ShareOrderToolbarItemViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IShareOrderToolbarItemViewModel), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.INavigateToManageProfileService")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.NavigateToManageProfileService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.INavigateToManageProfileService), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description.IStrategyProviderDescriptionTabViewModel")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description.StrategyProviderDescriptionTabViewModel), InstanceKind.SingleThread, Owned.Connectional, new [] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description.IStrategyProviderDescriptionTabViewModel), }) ;
			}
			return EmptyArray;
		}

		/// <summary>
		/// Answers seven names: six singletons from the domain, infrastructure and view model
		/// layers, then one FactoryImplicit blotter item.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations111(Type serviceType)
		{
			if(serviceType.FullName == "Mobile.Domain.CId.Watchlist.ICloudWatchlistRepository")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistRepository), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.CId.Watchlist.ICloudWatchlistRepository), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Json.IProxyCloudConfigurationParser")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Json.ProxyCloudConfigurationParser), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Json.IProxyCloudConfigurationParser), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Services.WhatsNew.IWhatsNewService")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.WhatsNew.WhatsNewService), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Services.WhatsNew.IWhatsNewService), }) ;
			}
			if(serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Sender.IPushTokenSender")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Token.Sender.PushTokenSender), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Infrastructure.Pushes.Token.Sender.IPushTokenSender), }) ;
			}
			if(serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsRepository")
			{
				return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ParentAccountsRepository), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsRepository), }) ;
			}
			if(serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.IColorRangeCalculator")
			{
				return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.ColorRangeCalculator), InstanceKind.Singleton, Owned.Exteded, new [] { typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range.IColorRangeCalculator), }) ;
			}
			// This is the third line in the FactoryImplicit form, with one service type passed
			// directly and Owned.Yes.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerAddedFundsItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyFollowerAddedFundsItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerAddedFundsItemViewModel));
			// If none of the seven names match, the shared EmptyArray comes back, the same as
			// every other method returns on a miss.
			return EmptyArray;
		}
	}
}
