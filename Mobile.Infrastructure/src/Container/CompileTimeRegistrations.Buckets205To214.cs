/*
 * Maps a requested service type to the registrations the container should build for it, with each
 * numbered method holding its own set of names. Each GetRegistrations method compares the
 * requested type's FullName with a fixed list of namespace-qualified names. On the first match it
 * passes CreateRegistrations the implementation type, an InstanceKind, an Owned value and the
 * types the registration provides; a name it doesn't list falls through to EmptyArray. The methods
 * are static and share no state except EmptyArray. Every NewInstance entry here pairs with
 * Owned.No, and every Transient or ViewModel entry pairs with Owned.Yes; the Singleton entries use
 * Owned.Yes except two.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Registry;
using Core.Container.Build;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
        /// <summary>
        /// Holds three names. Matching uses the FullName string, not Type identity, so any type
        /// that reports the same namespace-qualified name matches. A null serviceType throws on the
        /// FullName read. A type whose FullName is null, such as a generic type parameter, compares
        /// unequal to every literal and falls through.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations205(Type serviceType)
        {
            // The literal must equal the interface's FullName exactly, including case, because
            // string == is an ordinal comparison. Renaming the interface updates the typeof
            // arguments below but not this string, so lookups would then fall through to
            // EmptyArray instead of failing to compile.
            if (serviceType.FullName == "Mobile.Domain.Services.IFirstAvailableAccountLoggedInService")
            {
                // NewInstance with Owned.No is the pairing every NewInstance entry in these
                // methods uses. Here the interface is both the lookup key and the only provided
                // type.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.FirstAvailableAccountLoggedInService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Services.IFirstAvailableAccountLoggedInService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IUIIndicatorInstanceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.UIIndicatorInstanceFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Panels.Indicators.IUIIndicatorInstanceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.ITradeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.Trade.TradeViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.Blotter.Items.Trade.ITradeViewModelFactory));
            }
            // Reached when none of the three names match. The checks return on the first hit and
            // the names are distinct, so their order affects only how many comparisons run, not
            // the result.
            return EmptyArray;
        }
        
        /// <summary>
        /// Five names. The if-chain runs top to bottom, so the last name costs five string
        /// comparisons before it matches, and an unknown name costs five before reaching
        /// EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations206(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Connection.Connection.Services.IHeartbeatService")
            {
                // A Singleton paired with Owned.Yes. This pairing recurs for every Singleton in
                // these methods except ITradingCommandService and the validator at the end of
                // GetRegistrations209.
                return CreateRegistrations(typeof(Mobile.Connection.Connection.Services.HeartbeatService), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.Connection.Connection.Services.IHeartbeatService));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ICIdTraderAccountTranslator")
            {
                // The implementation sits in Server.Connection.CId.Translators, while the
                // interface sits in Server.Translators. Moving the class only needs this typeof
                // changed; moving the interface also needs the literal above changed.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.CIdTraderAccountTranslator), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.Translators.ICIdTraderAccountTranslator));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.TestInstrumentation.IXamarinEssentialsAcceleratorWrapper")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.TestInstrumentation.XamarinEssentialsAcceleratorWrapper), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.TestInstrumentation.IXamarinEssentialsAcceleratorWrapper));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.IDialogFragmentService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Dialogs.DialogFragmentService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.Dialogs.IDialogFragmentService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkPixelCoordinatesCalculator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkPixelCoordinatesCalculator), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkPixelCoordinatesCalculator));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Four names, including the only entry in these methods that uses InstanceKind.ViewModel.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations207(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.IMemoryTrafficReportTestToolAllocationsTabViewModel")
            {
                // A test-tool tab view model registered as a Singleton with Owned.Yes, keyed and
                // provided only by its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.MemoryTrafficReportTestToolAllocationsTabViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations.IMemoryTrafficReportTestToolAllocationsTabViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.IChartViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Levels.ITargetFormattedPipsDistanceValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Common.Levels.TargetFormattedPipsDistanceValueSourceFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.Targets.Common.Levels.ITargetFormattedPipsDistanceValueSourceFactory));
            }
            // Only the interface's name is checked here, although the registration lists the
            // concrete WatchlistTabViewModel as a second provided type. A lookup by the class's
            // own FullName does not match in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel")
            {
                // A new instance per dependency, as the class's Export says: each trade tabs provider
                // registers and disposes its own tab.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel), InstanceKind.ViewModel, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Seven names, mixing domain services, server translators and view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations208(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trading.Orders.ICancelPendingOrdersService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Trading.Orders.CancelPendingOrdersService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Trading.Orders.ICancelPendingOrdersService));
            }
            if (serviceType.FullName == "Mobile.Connection.Connection.Services.ICriticalRequestsTimeoutService")
            {
                return CreateRegistrations(typeof(Mobile.Connection.Connection.Services.CriticalRequestsTimeoutService), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.Connection.Connection.Services.ICriticalRequestsTimeoutService));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ILightClosePositionDetailsTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.LightClosePositionDetailsTranslator), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.Translators.ILightClosePositionDetailsTranslator));
            }
            if (serviceType.FullName == "Mobile.Domain.Account.IDefaultCurrencyByCountryDetectingService")
            {
                // The implementation lives in Mobile.Infrastructure.Account and the interface in
                // Mobile.Domain.Account. Only the domain interface's name serves as the key.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Account.DefaultCurrencyByCountryDetectingService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Account.IDefaultCurrencyByCountryDetectingService));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.Indicators.Settings.IMainThreadIndicatorService")
            {
                // The interface is declared under Mobile.AlgoModel, but the bound class sits in a
                // view-model namespace. The typeof references mean this file must compile against
                // both.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.MainThreadIndicatorService), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.AlgoModel.Indicators.Settings.IMainThreadIndicatorService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolPropertyViewModelFactory")
            {
                // The key is the general ISymbolPropertyViewModelFactory, but this entry binds it
                // to the Mobile-prefixed factory from the SymbolOverview namespace.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MobileSymbolPropertyViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Symbols.Info.ISymbolPropertyViewModelFactory));
            }
            // Unlike the next entry, this key is the concrete class's FullName, not its interface.
            // A lookup by IInviteLinkTabViewModel's name does not match here, even though that
            // interface comes first among the provided types.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteLink.InviteLinkTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteLink.InviteLinkTabViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InviteLink.IInviteLinkTabViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteLink.InviteLinkTabViewModel));
            }
            // Keyed by the interface, with both interface and class provided. This is the reverse
            // of the InviteLink entry above, so the two tab view models are looked up by different
            // kinds of name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InvitedTraders.IInvitedTradersTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.InvitedTradersTabViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.IInvitedTradersTabViewModel), typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.InvitedTradersTabViewModel));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Eight names, the most of any method here; the last entry uses a different call shape
        /// from all the others.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations209(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.SymbolStatus.Factories.SymbolStatusValueSourceFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Chart.ChartSource.IChartSourceToken")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.ChartSourceToken), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.Domain.Chart.ChartSource.IChartSourceToken));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.CId.ICreateReferralService")
            {
                // The interface sits under Infrastructure.Server.Connections.CId and the class
                // under Infrastructure.CId. Note Connections here against Connection in
                // GetRegistrations206's translator namespace, so copy such literals exactly rather
                // than retyping them.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.CreateReferralService), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.Infrastructure.Server.Connections.CId.ICreateReferralService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.ProfileRibbonRule.IFluidOnBoardingProfileRibbonRuleViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.ProfileRibbonRule.FluidOnBoardingProfileRibbonRuleViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.ProfileRibbonRule.IFluidOnBoardingProfileRibbonRuleViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.IDepositViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.DepositViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.CreateAccount.IDepositViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolSearchViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SymbolSearchViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolSearchViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.IBlotterHtmlDescriptionProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.BlotterHtmlDescriptionProvider), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.IBlotterHtmlDescriptionProvider));
            }
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.ITriangleFrameRenderer")
            {
                // A renderer from the Views layer, registered among view models and domain
                // services, so this file also references Views types.
                return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.TriangleFrameRenderer), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Views.Drawings.ShapeRenderers.ITriangleFrameRenderer));
            }
			// The literal is the interface's plain FullName, without the global:: prefix used in
			// the typeof arguments below, because FullName never contains that alias.
			if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModelValidator")
			{
				// global:: anchors Mobile at the root namespace, so it cannot bind to a Mobile
				// namespace found while resolving from inside Mobile.Infrastructure.Container. The
				// provided types are passed as an explicit array holding the one interface, with a
				// trailing comma. Owned.ContainerControlled makes this the only entry here whose
				// ownership is neither Yes nor No.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Solsato.SolsatoCIdCreateAccountViewModelValidator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.ContainerControlled, new [] { typeof(global::Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModelValidator),  });
			}
            return EmptyArray;
        }
        
        /// <summary>
        /// Seven names. The first entry is the only Singleton in these methods paired with
        /// Owned.No.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations210(Type serviceType)
        {
            // One trading command service for the app, so its listeners (pop-ups, vibration, the
            // tutorial) hear every command that any consumer executes; a screen picks its own.
            if (serviceType.FullName == "Mobile.Domain.Trading.ITradingCommandService")
            {
                // Its InstanceKind matches the Owned.Yes singletons elsewhere, so only the Owned
                // argument separates it from them.
                return CreateRegistrations(typeof(Mobile.Domain.Trading.TradingCommandService), InstanceKind.Singleton, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Trading.ITradingCommandService));
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialCurrentStepValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.TutorialCurrentStepValueSource), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Tutorial.ITutorialCurrentStepValueSource));
            }
            // Another concrete-class key with the class as its only provided type. No interface is
            // registered for this test-tool view model in this method.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTestToolViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierLeverageFormattingService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.SymbolDynamicLeverageTierLeverageFormattingService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierLeverageFormattingService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.IAlertPriceValueSource")
            {
                // The price-alert value source is a Singleton with Owned.Yes, while the
                // price-alert view-model factory just below is NewInstance with Owned.No.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.AlertPriceValueSource), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Chart.PriceAlerts.IAlertPriceValueSource));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.ChartPriceAlertViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.IInvertedRateViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.InvertedRateViewModel), InstanceKind.Singleton, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.IInvertedRateViewModel));
            }
            return EmptyArray;
        }

        /// <summary>
        /// Seven names, spanning Core tools, domain repositories, translators and view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations211(Type serviceType)
        {
            if (serviceType.FullName == "Core.Tools.Time.Ticks.ILongTickProvider")
            {
                // The key uses the interface's Core.Tools.Time.Ticks namespace. The
                // implementation's namespace is spelled Tics, and only the typeof reference
                // follows that spelling.
                return CreateRegistrations(typeof(Core.Tools.Implementation.Time.Tics.LongTickProvider), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Core.Tools.Time.Ticks.ILongTickProvider));
            }
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Converting.Distinct.IConvertedRepositoryDistinctItemsCollectionFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Repositories.Collections.Converting.Distinct.ConvertedRepositoryDistinctItemsCollectionFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Repositories.Collections.Converting.Distinct.IConvertedRepositoryDistinctItemsCollectionFactory));
            }
            if (serviceType.FullName == "Mobile.Domain.Repositories.ILazyLightSymbolRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.LazyLightSymbolRepository), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Repositories.ILazyLightSymbolRepository));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IAmountOfForexTradesLast12MonthsTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.AmountOfForexTradesLast12MonthsTranslator), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IAmountOfForexTradesLast12MonthsTranslator));
            }
            if (serviceType.FullName == "Mobile.Domain.Application.ITradeStatisticCacheFolderPathService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.FileManagement.TradeStatisticCacheFolderPathService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Application.ITradeStatisticCacheFolderPathService));
            }
            if (serviceType.FullName == "Mobile.Domain.PopupNotifications.ISingleStatePopupNotificationFactory")
            {
                // A factory from ViewModels.Notifications, keyed by and provided as an interface
                // from Mobile.Domain.PopupNotifications.
                return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.SingleStatePopupNotificationFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.PopupNotifications.ISingleStatePopupNotificationFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IForceHideFluidOnboardingRibbonValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.ForceHideFluidOnboardingRibbonValueSource), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IForceHideFluidOnboardingRibbonValueSource));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Three names, two of them concrete classes that act as their own key and only provided
        /// type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations212(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Services.PersistenceAutomaticSaveService")
            {
                // A concrete class registered under its own name with NewInstance and Owned.No. No
                // interface appears among its provided types.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.PersistenceAutomaticSaveService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Services.PersistenceAutomaticSaveService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartSheetViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ChartSheetViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Chart.FullScreenChart.IChartSheetViewModelFactory));
            }
            // Transient with Owned.Yes. Only this entry and two in GetRegistrations214 use
            // Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel")
            {
                // Transient as its Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel), InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Seven names; one registration here exposes two interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations213(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Invite.IInviteAppNameProvider")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Invite.InviteAppNameProvider), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Invite.IInviteAppNameProvider));
            }
            if (serviceType.FullName == "Mobile.Domain.Trading.Signals.TradingCentral.ITradingCentralTargetLoader")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Trading.Signals.TradingCentral.TradingCentralTargetLoader), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Domain.Trading.Signals.TradingCentral.ITradingCentralTargetLoader));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Copy.Bootstrapper.ICopyAppOnceActivatedValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Bootstrapper.CopyAppOnceActivatedValueSource), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.Copy.Bootstrapper.ICopyAppOnceActivatedValueSource));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolOverviewMarketHoursCardViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.SymbolOverviewMarketHoursCardViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Symbols.Info.ISymbolOverviewMarketHoursCardViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.BackStack.IBackStackStateValidationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.BackStack.BackStackStateValidationService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.Navigation.BackStack.IBackStackStateValidationService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingRibbonService")
            {
                // Keyed by IUserForceHideFluidOnboardingRibbonService, but the implementation is
                // UserForceHideFluidOnboardingRibbonEventSource, and
                // IUserForceHideFluidOnboardingEventSource comes first among the provided types. A
                // lookup by that first interface's name does not match in this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.UserForceHideFluidOnboardingRibbonEventSource), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingEventSource), typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingRibbonService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.StakeControl.IStakeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.StakeControl.StakeViewModelFactory), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Controls.SizeControl.StakeControl.IStakeViewModelFactory));
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Three names; all but the first use Transient with Owned.Yes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations214(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Services.IShareTextService")
            {
                // ShareTextService is declared in Mobile.Infrastructure.Services, while its
                // interface is in Mobile.ViewModels.Services. The key follows the interface.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.ShareTextService), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.ViewModels.Services.IShareTextService));
            }
            // Transient: each strategy provider's details make theirs from its context and dispose it with the tabs.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabsProvider")
            {
                // Transient with Owned.Yes, the same pairing as the other two Transient entries.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabsProvider), InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabsProvider));
            }
            // Keyed by the concrete class, although the registration also provides
            // IManageProfileViewModel. In this method a lookup by the interface's name falls
            // through to EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ManageProfileViewModel")
            {
                // The provided-types list puts the class before the interface. Transient as under
                // the interface: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.ManageProfileViewModel), InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Accounts.ManageProfileViewModel), typeof(Mobile.ViewModels.Accounts.IManageProfileViewModel));
            }
            // Any name other than the three above gets EmptyArray here.
            return EmptyArray;
        }
	}
}
