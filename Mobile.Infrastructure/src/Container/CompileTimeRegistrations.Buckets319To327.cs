// ReSharper disable All
#pragma warning disable CS0105
using Core.Container;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Container.Attributes;
using System.CodeDom.Compiler;

namespace Mobile.Infrastructure.Container {
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations {
        
        /// <summary>
        /// Maps a requested service type to its container registration. Each of the nine lookup
        /// methods compares the type's full name, as a string, against its own fixed list of
        /// literals and returns on the first match. On a match it passes CreateRegistrations the
        /// implementation type, an InstanceKind, an Owned value and one or more service types; when
        /// no literal matches it returns EmptyArray. The methods share no state and never call each
        /// other, so a name listed in one method is never found by another. Across every entry in
        /// this file the two enum values come in fixed pairs: SingleInstancePerDependency with
        /// ByContainer, SingleInstancePerParentScope with ExternallyGuarded, and Transient with
        /// Yes.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations319(System.Type serviceType) {
            // The test is an ordinal, case-sensitive string comparison of FullName, not a Type
            // identity check, so a type with this exact name from any assembly matches. If a
            // rename or namespace move leaves the literal behind, the code still compiles and the
            // request quietly falls through to EmptyArray; only the typeof arguments are checked
            // by the compiler. A null serviceType throws NullReferenceException at the first
            // FullName read, and a type whose FullName is null, such as a generic type parameter,
            // matches nothing.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IStakeConstraintsTranslator") {
                // The first typeof is the implementation and the trailing typeof is the service it
                // is registered under. In this entry the key and that single service type name the
                // same interface, which is the usual shape of an entry here.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.StakeConstraintsTranslator), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Server.Symbol.IStakeConstraintsTranslator));
            }
            // The key is a Domain interface while the implementation comes from Infrastructure, so
            // the literal follows the interface's namespace. Moving or renaming the implementation
            // class needs no change to the string.
            if (serviceType.FullName == "Mobile.Domain.Chart.IChartDeltaEntryFactory") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.ChartDeltaEntryFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.Chart.IChartDeltaEntryFactory));
            }
            // This entry uses the second pairing, SingleInstancePerParentScope with
            // ExternallyGuarded. In this file every type whose name ends in Factory, Formatter or
            // Translator uses SingleInstancePerDependency with ByContainer instead.
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnBoardingRibbonStateValueSource") {
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.FluidOnBoardingRibbonStateValueSource), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnBoardingRibbonStateValueSource));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci.IFormatFibonacciTitleService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci.FormatFibonacciTitleService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci.IFormatFibonacciTitleService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersAddToFavoritesToolbarItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.StrategyProvidersAddToFavoritesToolbarItemViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersAddToFavoritesToolbarItemViewModel));
            }
            // Reached only when none of the five literals above equals serviceType.FullName, which
            // includes a null FullName.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds nine entries. Every literal in it is distinct, so reordering them does not change
        /// which registration a given name receives.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations320(System.Type serviceType) {
            if (serviceType.FullName == "Core.Tools.Application.Instrumentation.Performance.IPerformanceMeasuresFormattingService") {
                return CreateRegistrations(typeof(Core.Tools.Application.Instrumentation.Performance.PerformanceMeasuresFormattingService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Core.Tools.Application.Instrumentation.Performance.IPerformanceMeasuresFormattingService));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolProvider") {
                return CreateRegistrations(typeof(Mobile.AlgoModel.SymbolsApi.Big.BigSymbolProvider), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolProvider));
            }
            // MinimumLogLevelService is registered under two service types, but only
            // IMinimumLogLevelService is tested as a key. A request for
            // IMinimumLogLevelInitializationService does not match anything in this method and
            // gets EmptyArray from it.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.IMinimumLogLevelService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.MinimumLogLevelService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Instrumentation.IMinimumLogLevelService), typeof(Mobile.ViewModels.Instrumentation.IMinimumLogLevelInitializationService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ChangesTracking.IWhenAnyChangedEventSourceFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.ChangesTracking.WhenAnyChangedEventSourceFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Instrumentation.ChangesTracking.IWhenAnyChangedEventSourceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Slider.ISliderViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Slider.SliderViewModelFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.Slider.ISliderViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources.ITradingCentralTargetSubtitleValueSourceFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources.TradingCentralTargetSubtitleValueSourceFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources.ITradingCentralTargetSubtitleValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Trade.ITargetTradeViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Common.Trade.TargetTradeViewModelFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Targets.Common.Trade.ITargetTradeViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Tablet.IHighlightedChartPriceScrollableItemsRepository") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Tablet.HighlightedChartPriceScrollableItemsRepository), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Tablet.IHighlightedChartPriceScrollableItemsRepository));
            }
            // The key is the concrete InviteAppViewModel class, not its interface.
            // IInviteAppViewModel is listed among the service types, yet a request for that
            // interface does not pass this test. This entry and the quick-trade stop-loss one are
            // the only Transient entries in the file, and both pair it with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel") {
                // Transient as its Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel), InstanceKind.Transient, Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel));
            }
            // Falls through for any name other than the nine literals above.
            return EmptyArray;
        }
        
        static SingleThreadComponentRegistration[] GetRegistrations321(System.Type serviceType) {
            // The key is IWatchlistSymbolsCacheRepository, the second service type passed below,
            // while the first one listed is IWatchlistSymbolsCacheService. The key need not come
            // first in the list, and here it differs from the implementation's Service-suffixed
            // name.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolsCacheRepository") {
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistSymbolsCacheService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService), typeof(Mobile.Domain.Watchlist.IWatchlistSymbolsCacheRepository));
            }
            if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.IEconomicEventGroupInfo") {
                return CreateRegistrations(typeof(Mobile.Domain.EconomicCalendar.EconomicEventGroupInfo), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.Domain.EconomicCalendar.IEconomicEventGroupInfo));
            }
            // The interface lives in ViewModels.Services and the implementation in
            // Infrastructure.Services. The literal has to track the interface's full name, so it
            // is the interface's namespace that must stay in step with this string.
            if (serviceType.FullName == "Mobile.ViewModels.Services.ISymbolShareLinkService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.SymbolShareLinkService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Services.ISymbolShareLinkService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingLevelsSheetViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.DrawingLevelsSheetViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingLevelsSheetViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentFollowersFilter") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.SelectInvestmentFollowersFilter), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentFollowersFilter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.IDummyLinkedAccountViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.Selector.DummyLinkedAccountViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Accounts.Selector.IDummyLinkedAccountViewModel));
            }
            // Six literals are tested above; any other name ends here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Entries here mix AlgoModel, Domain and ViewModels keys, and nothing groups a method's
        /// entries by namespace. To find an entry, search for its literal rather than looking by
        /// area.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations322(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolSubscriptionController") {
                return CreateRegistrations(typeof(Mobile.AlgoModel.SymbolsApi.Big.BigSymbolSubscriptionController), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolSubscriptionController));
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IProfitLossAddedToBalanceTutorialState") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ProfitLossAddedToBalanceTutorialState), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IProfitLossAddedToBalanceTutorialState));
            }
            // The key sits under Domain.CId.Configurations while the implementation sits under
            // Infrastructure.CId. The string follows the interface and the typeof follows the
            // class, so the two paths are expected to differ.
            if (serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdOAuthUrlService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.CIdOAuthUrlService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.CId.Configurations.ICIdOAuthUrlService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.IUriParsingService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.UriParsingService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Services.IUriParsingService));
            }
            // A Domain interface is implemented by a class in ViewModels.Services.Navigation, so
            // an entry may point from any layer to any other.
            if (serviceType.FullName == "Mobile.Domain.Services.Apps.ICurrentAppService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.CurrentAppService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.Services.Apps.ICurrentAppService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings.IRectangleSelectedPointPositionDetectionService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings.RectangleSelectedPointPositionDetectionService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings.IRectangleSelectedPointPositionDetectionService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IMarketDepthSubscriptionStrategy") {
                // The general IMarketDepthSubscriptionStrategy key resolves to the Elronex-specific
                // implementation, so every request for the interface through this lookup gets that
                // strategy. Adding another strategy needs a way to choose between them, because
                // the first match here always wins.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Elronex.ElronexMarketDepthSubscriptionStrategy), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IMarketDepthSubscriptionStrategy));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications.IStopCopyingNotificationsFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications.StopCopyingNotificationsFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications.IStopCopyingNotificationsFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Automate.IAutomateAppSearchToolbarItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Automate.AutomateAppSearchToolbarItemViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.Automate.IAutomateAppSearchToolbarItemViewModel));
            }
            // None of the nine literals in this method repeats, so this point is reached only for
            // names outside the list.
            return EmptyArray;
        }
        
        static SingleThreadComponentRegistration[] GetRegistrations323(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.IPushTokenReceiver") {
                // Like most entries, this one maps its interface to a single implementation,
                // resolved per dependency and owned by the container.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Token.PushTokenReceiver), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Pushes.Token.IPushTokenReceiver));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IBackStackInformationService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.BackStackInformationService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Services.Navigation.IBackStackInformationService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IPipsFormatService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.PipsFormatService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Services.IPipsFormatService));
            }
            // Like the invite screen, this entry is keyed by the concrete FindSymbolTreeViewModel
            // class while also registering IFindSymbolTreeViewModel, so only a request for the
            // class itself matches here. Unlike that entry, it uses SingleInstancePerParentScope
            // with ExternallyGuarded rather than Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolTreeViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolTreeViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolTreeViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolTreeViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.ProfileManagement.IActivateProfileMenuItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.ProfileManagement.ActivateProfileMenuItemViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.Menu.Items.ProfileManagement.IActivateProfileMenuItemViewModel));
            }
            return EmptyArray;
        }
        
        static SingleThreadComponentRegistration[] GetRegistrations324(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateTransition") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Managers.ServerStateMachine.ServerConnectionStateTransition), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateTransition));
            }
            // ThreadsStateDaemon has no interface: it is both the key and the only service type,
            // so callers reach it only by requesting the concrete class.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.Troubleshooting.ThreadsStateDaemon") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Troubleshooting.ThreadsStateDaemon), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.Infrastructure.Connection.Troubleshooting.ThreadsStateDaemon));
            }
            // The key is under Domain.Chat.Attachments while the implementation is under
            // Infrastructure.CId.Chat. As elsewhere, only the interface's full name has to match
            // the literal.
            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatUploadAttachmentService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatUploadAttachmentService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.Chat.Attachments.IChatUploadAttachmentService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.ILotFormatter") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Formatting.LotFormatter), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Instrumentation.Formatting.ILotFormatter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderCollection") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.ChartPendingOrderCollection), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderCollection));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartDarkThemeConfiguration") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Colors.ChartDarkThemeConfiguration), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Colors.IChartDarkThemeConfiguration));
            }
            // Six literals are tested above; every other name, including a null FullName, returns
            // EmptyArray.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds nine entries, one of them Transient; the rest use the two usual pairings.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations325(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ITutorialStateParametersProvider") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.TutorialStateParametersProvider), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ITutorialStateParametersProvider));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Services.INotEnoughMoneyDialogService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.NotEnoughMoneyDialogService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Services.INotEnoughMoneyDialogService));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Automate.PostMessages.IPostMessageParser") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Automate.PostMessages.PostMessageParser), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Automate.PostMessages.IPostMessageParser));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolHolidayViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.SymbolHolidayViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Symbols.Info.ISymbolHolidayViewModel));
            }
            // Unlike the other Transient entry, this one is keyed by its interface, so a request
            // for IQuickTradeStopLossViewModel matches directly. The concrete class is not listed
            // as a service type, and a request for the class does not match here.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeStopLossViewModel") {
                // Transient as the take-profit one: each quick-trade tab makes and disposes its own.
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.QuickTradeStopLossViewModel), InstanceKind.Transient, Owned.Yes, typeof(Mobile.ViewModels.Settings.QuickTrade.IQuickTradeStopLossViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IAfterOrderPlaceNavigationService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.AfterOrderPlaceNavigationService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Services.Navigation.IAfterOrderPlaceNavigationService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IChartLoadingStatusViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.ChartLoadingStatusViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Chart.IChartLoadingStatusViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.ICreateNewIndicatorGroupViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.CreateNewIndicatorGroupViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Chart.IndicatorList.ICreateNewIndicatorGroupViewModel));
            }
            // A Views-layer renderer sits in the same lookup as view models and domain services.
            // The lookup draws no distinction by layer, only by full name.
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IPitchforkFrameRenderer") {
                return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.PitchforkFrameRenderer), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Views.Drawings.ShapeRenderers.IPitchforkFrameRenderer));
            }
            // Reached for any name outside the nine literals above.
            return EmptyArray;
        }
        
        static SingleThreadComponentRegistration[] GetRegistrations326(System.Type serviceType) {
            // The key's namespace is Server.Connections, plural, while the implementation is in
            // Server.Connection.Server. The literal must keep the plural because it follows
            // ITradingConnection's full name; a one-letter slip would make this test fail with no
            // compile error.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.ITradingConnection") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.Server.TradingConnection), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Server.Connections.ITradingConnection));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchResponseToDomainTranslator") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.WatchlistSearchResponseToDomainTranslator), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchResponseToDomainTranslator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.Threading.ThreadSafeValueSourceViewModelFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeViewModelValidator") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.SizeViewModelValidator), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Controls.SizeControl.ISizeViewModelValidator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.BottomMenu.IBottomMenuInviteAppItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.BottomMenu.BottomMenuInviteAppItemViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Apps.BottomMenu.IBottomMenuInviteAppItemViewModel));
            }
            // Five literals are tested above; any other name ends here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Two entries in this method register one class under two service types. In each only one
        /// of the two is tested as the key, so this method does not find the other one.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations327(System.Type serviceType) {
            // Keyed by IPushListener, the second of the two service types passed. A request for
            // IPushNotificationService does not match in this method.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushListener") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushNotificationService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.IPushNotificationService), typeof(Mobile.Infrastructure.Pushes.Messages.IPushListener));
            }
            // Keyed by the reader interface only. ICopyActiveStatusChanger is also passed as a
            // service type but is never tested, so asking this method for the changer returns
            // EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Copy.ICopyActiveStatusReader") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.CopyActiveStatusService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.Domain.Copy.ICopyActiveStatusReader), typeof(Mobile.Domain.Copy.ICopyActiveStatusChanger));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Progress.ILoadingStatusViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Progress.LoadingStatusViewModel), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Controls.Progress.ILoadingStatusViewModel));
            }
            // The key is in Chart.Panels while SizeProvider sits directly in
            // Mobile.ViewModels.Chart. The literal follows the interface, not the class.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.ISizeProvider") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.SizeProvider), InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded, typeof(Mobile.ViewModels.Chart.Panels.ISizeProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTickTabViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorTickTabViewModelFactory), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTickTabViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IMessageHandlerProvider") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.MessageHandlerProvider), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IMessageHandlerProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelTextAdjustingService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.FibonacciFanLevelTextAdjustingService), InstanceKind.SingleInstancePerDependency, Owned.ByContainer, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanLevelTextAdjustingService));
            }
            // Last fallback of this method, reached for any name outside its seven literals.
            return EmptyArray;
        }
    }
}
