/*
 * Maps a requested service type to the registrations that answer it. Each GetRegistrationsNN
 * method compares serviceType.FullName with its own fixed list of names and, on a hit, returns
 * CreateRegistrations with the implementation type, the lifetime kind, the ownership and every
 * service type the registration answers to; a miss returns EmptyArray. The methods are static and
 * keep no state, so they give the same answer on every call and in any order. No key repeats
 * within a method, so the order of the if blocks affects only how many string comparisons a lookup
 * makes.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up the registrations for one requested service type by comparing Type.FullName
        /// against fixed strings, so one call makes at most one match. FullName is
        /// namespace-qualified and compared ordinally. Renaming or moving a type without updating
        /// its string here makes the lookup fall through to EmptyArray silently rather than fail at
        /// build time. A null serviceType throws before any comparison.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations12(Type serviceType)
        {
            // The service type and the implementation are the same concrete class here. It
            // resolves only when that exact class is requested.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.CachedWatchlistModel")
            {
                // Throughout these lookups, InstanceKind.Scoped entries always pass
                // Owned.Externally and Transient entries always pass Owned.Default. Keep that
                // pairing when adding an entry unless the lifetime handling is meant to differ.
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.CachedWatchlistModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.Domain.Watchlist.CachedWatchlistModel));
            }
            
            // The interface is in Mobile.Domain and the implementation in
            // Mobile.Infrastructure.Server; the key follows the interface, so moving
            // LiveSentimentRepository changes only the typeof argument.
            if (serviceType.FullName == "Mobile.Domain.CId.Sentiments.ILiveSentimentRepository")
            {
                // Only ILiveSentimentRepository is listed as a service type, so a request for
                // LiveSentimentRepository itself gets EmptyArray from this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Sentiment.LiveSentimentRepository), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.CId.Sentiments.ILiveSentimentRepository));
            }
            
            // Third key: a lookup for IChartCreatorService first makes two failed string
            // comparisons.
            if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IChartCreatorService")
            {
                // The implementation is in Chart.Workspace (singular) and the interface in
                // Chart.Workspaces (plural); the key has to use the interface's plural spelling.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.ChartCreatorService), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Chart.Workspaces.IChartCreatorService));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.DepositNow.IFluidOnBoardingDepositNowViewModel")
            {
                // Same Scoped and Owned.Externally pairing as the tools panel entry below, with
                // only the interface as a service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.DepositNow.FluidOnBoardingDepositNowViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.DepositNow.IFluidOnBoardingDepositNowViewModel));
            }
            
            // Fifth of six keys; a type that matches none of them costs six comparisons before
            // EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartOrderToolsPanelViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartOrderToolsPanelViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartOrderToolsPanelViewModel));
            }
            
            // This entry is keyed by the concrete class but also exposes ICreateOrderViewModel as
            // a service type. A request for that interface is not matched in this method, so it
            // resolves only if another lookup lists it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel")
            {
                // The trailing arguments are every service type this registration answers to, here
                // the interface and the class itself. Dropping one removes that alias for this
                // registration. A new page for each navigation: the back stack disposes it when it
                // closes, and a disposed page never initializes again.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel), InstanceKind.PerDependency, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderViewModel));
            }
            
            // Reached for every type not listed above. The caller gets an empty array, never null,
            // so it can iterate the result without a null check.
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern as GetRegistrations12: exact FullName match, first hit returns, anything
        /// else gives EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations13(Type serviceType)
        {
            // The interface and implementation share Mobile.Domain.Repositories; this is the only
            // Singleton among the nine keys of this method.
            if (serviceType.FullName == "Mobile.Domain.Repositories.ILoadedSymbolStorage")
            {
                // The Singleton is paired with Owned.Default, as is the Singleton storage entry in
                // GetRegistrations15.
                return CreateRegistrations(typeof(Mobile.Domain.Repositories.LoadedSymbolStorage), InstanceKind.Singleton, Owned.Default, typeof(Mobile.Domain.Repositories.ILoadedSymbolStorage));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileUploadDocumentErrorsProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.KycProfileUploadDocumentErrorsProvider), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Kyc.Sections.Final.IKycProfileUploadDocumentErrorsProvider));
            }
            
            // Both factory entries in this method, this one and IMenuItemViewModelFactory, are
            // Transient with Owned.Default.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.Factories.IDetailsSectionPropertyViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Editable.Factories.DetailsSectionPropertyViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Kyc.Properties.Editable.Factories.IDetailsSectionPropertyViewModelFactory));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IYTransformationCalculationService")
            {
                // Only the interface is listed, so a request for the concrete
                // YTransformationCalculationService is not answered here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.YTransformationCalculationService), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Services.IYTransformationCalculationService));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistHeaderViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistHeaderViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistHeaderViewModel));
            }
            
            // The registration lists the concrete SymbolOrdersTabViewModel too, but only the
            // interface name is compared in this method, so a request for the class does not stop
            // at this entry.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolOrdersTabViewModel")
            {
                // Registered under both the interface and the concrete class, so either request
                // yields this scoped view model.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolOrdersTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel));
            }
            
            // The two menu item view models, new account and deposit, are Scoped, while the menu
            // item factory between them is Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.NewAccount.INewTradingAccountMenuItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.NewAccount.NewTradingAccountMenuItemViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.Menu.Items.NewAccount.INewTradingAccountMenuItemViewModel));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Factory.IMenuItemViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Factory.MenuItemViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Apps.Menu.Items.Factory.IMenuItemViewModelFactory));
            }
            
            // Last of nine keys: a request for IDepositMenuItemViewModel runs nine comparisons,
            // and so does a miss before EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IDepositMenuItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.DepositMenuItemViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IDepositMenuItemViewModel));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations14(Type serviceType)
        {
            // The only SingleInstance entry in these methods. A key for the
            // IRepositoryForContextWatcher<IPosition> alias would have to be that closed generic's
            // FullName, which contains a backtick arity and assembly-qualified argument names, not
            // the C# spelling.
            if (serviceType.FullName == "Mobile.Domain.Trading.Positions.IPositionRepository")
            {
                // One shared PositionRepository (the positions that the recalculation updates are the ones every screen shows) is also exposed as
                // IRepositoryForContextWatcher<IPosition>. That generic alias is not a key here,
                // so it is only reachable through another lookup that matches it.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Positions.PositionRepository), InstanceKind.SingleInstance, Owned.Default, typeof(Mobile.Domain.Trading.Positions.IPositionRepository), typeof(Mobile.Domain.Repositories.IRepositoryForContextWatcher<Mobile.Domain.Trading.Positions.IPosition>));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycProfileAgreementPropertyViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.KycProfileAgreementPropertyViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Kyc.Properties.IKycProfileAgreementPropertyViewModelFactory));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.IMarginEnoughService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.MarginEnoughService), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Controls.SizeControl.IMarginEnoughService));
            }
            
            // Same Transient, interface-only shape as the Fibonacci placement strategies in
            // GetRegistrations16 and GetRegistrations17.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkInteractionStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkInteractionStrategy), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkInteractionStrategy));
            }
            
            // Unlike every other factory in these methods, which are Transient with Owned.Default,
            // this one is Scoped with Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.NewLimitPendingOrderTabViewModelFactory), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit.INewLimitPendingOrderTabViewModelFactory));
            }
            
            // Transient paired with Owned.Yes, where the other Transient entries in this method
            // pass Owned.Default; the concrete FundsManagementViewModel is listed as a service
            // type but is not a key here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementViewModel")
            {
                // Transient as its Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel), InstanceKind.Transient, Owned.Yes, typeof(Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementViewModel), typeof(Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations15(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IViewModelParametersForTutorialProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.ViewModelParametersForTutorialProvider), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IViewModelParametersForTutorialProvider));
            }
            
            // The interface is under Mobile.Domain.Trade.History and the implementation under
            // Mobile.Infrastructure.Trade.History; only the interface string is compared.
            if (serviceType.FullName == "Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Trade.History.HistoryFilterSettingsStorage), InstanceKind.Singleton, Owned.Default, typeof(Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage));
            }
            
            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.IInvitePlatformDeepLinkHandler")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.InvitePlatformDeepLinkHandler), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.DeepLinks.IInvitePlatformDeepLinkHandler));
            }
            
            // Transient and interface-only, like the deep link handler above.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Browser.IOAuthBrowserService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Browser.OAuthBrowserService), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Services.Browser.IOAuthBrowserService));
            }
            
            // Like FundsManagementViewModel, Transient with Owned.Yes; a request for the concrete
            // ActivateAccountViewModel finds no key here.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.IActivateAccountViewModel")
            {
                // Exposed under both IActivateAccountViewModel and the concrete
                // ActivateAccountViewModel; transient as its Export: the back stack disposes the screen.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.ActivateAccountViewModel), InstanceKind.Transient, Owned.Yes, typeof(Mobile.ViewModels.Kyc.IActivateAccountViewModel), typeof(Mobile.ViewModels.Kyc.ActivateAccountViewModel));
            }
            
            // Sixth and last key: typeof(IBottomMenuViewModel) fails five comparisons, then
            // returns a Scoped, Owned.Externally registration with one service type.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.BottomMenu.IBottomMenuViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.BottomMenu.BottomMenuViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.BottomMenu.IBottomMenuViewModel));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations16(Type serviceType)
        {
            // Every entry in this method except the last is Transient with Owned.Default and lists
            // only its interface.
            if (serviceType.FullName == "Mobile.Domain.Localization.ICulturesRepository")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Localization.CulturesRepository), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Localization.ICulturesRepository));
            }
            
            if (serviceType.FullName == "Mobile.Infrastructure.Partner.IThirdPartyIBParametersStorage")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Partner.ThirdPartyIBParametersStorage), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.Partner.IThirdPartyIBParametersStorage));
            }
            
            // The fan parameters factory and the fan placement strategy are separate keys with
            // separate registrations; GetRegistrations17 holds the same pair for the Fibonacci
            // arc.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciFanParametersFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.FibonacciFanParametersFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciFanParametersFactory));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanPlacementStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.FibonacciFanPlacementStrategy), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanPlacementStrategy));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.ICurrentGslDistanceValueSourceWrapperFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.CurrentGslDistanceValueSourceWrapperFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.ICurrentGslDistanceValueSourceWrapperFactory));
            }
            
            // Keyed by the concrete SponsorProductsViewModel, though the registration also lists
            // ISponsorProductsViewModel as a service type; one per screen, as under the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteLink.SponsorProductsViewModel")
            {
                // The only PerResolve entry in these methods, paired with Owned.Yes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteLink.SponsorProductsViewModel), InstanceKind.PerResolve, Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InviteLink.ISponsorProductsViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteLink.SponsorProductsViewModel));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations17(Type serviceType)
        {
            // With ten keys this is the largest method in the file; a miss makes ten comparisons
            // before EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Drawings.IDrawingFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.DrawingFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Drawings.IDrawingFactory));
            }
            
            // The translator interface and implementation share
            // Mobile.Infrastructure.Server.Translators.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ILightDealTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.LightDealTranslator), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.Server.Translators.ILightDealTranslator));
            }
            
            // Transient here, while the position repository in GetRegistrations14 is
            // SingleInstance; both list an IPosition-typed generic alias besides their interface.
            if (serviceType.FullName == "Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionRepository")
            {
                // AggregatedPositionRepository is also registered as
                // IRepositoryItemsEventsListener<IPosition>. The listener alias is not a key in
                // this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.AggregatedPositionRepository), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionRepository), typeof(Mobile.Domain.Repositories.Collections.IRepositoryItemsEventsListener<Mobile.Domain.Trading.Positions.IPosition>));
            }
            
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPriceChangeChartTutorialState")
            {
                // The implementation lives in Infrastructure while the service interface lives in
                // Domain. The strings must follow the interface's namespace, not the
                // implementation's.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.PriceChangeChartTutorialState), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPriceChangeChartTutorialState));
            }
            
            // The interface is in Domain.Chart.Workspaces and the implementation in
            // Infrastructure.Chart.Workspace, the same split as IChartCreatorService in
            // GetRegistrations12.
            if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IClientInstanceIdProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.ClientInstanceIdProvider), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Chart.Workspaces.IClientInstanceIdProvider));
            }
            
            // A ViewModels-layer interface implemented in Infrastructure.Analytic.EventSources;
            // the key uses the ViewModels name.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.Events.IKycScreenOpenEventSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.EventSources.KycScreenOpenEventSource), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Services.Analytic.Events.IKycScreenOpenEventSource));
            }
            
            // The dialog and protection factories are both Transient with Owned.Default and expose
            // only their interface.
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.ShareAccountDialog.IShareAccountDialogViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.ShareAccountDialog.ShareAccountDialogViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Dialogs.ShareAccountDialog.IShareAccountDialogViewModelFactory));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.ModifyPositionStopLossViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelFactory));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciArcParametersFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.FibonacciArcParametersFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciArcParametersFactory));
            }
            
            // Tenth key: it is reached only after nine failed comparisons.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcPlacementStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.FibonacciArcPlacementStrategy), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcPlacementStrategy));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations18(Type serviceType)
        {
            // The interface and implementation both sit in Mobile.Domain.Symbols.TradingSessions.
            if (serviceType.FullName == "Mobile.Domain.Symbols.TradingSessions.ISymbolTradingSessionValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.TradingSessions.SymbolTradingSessionValueSourceFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Symbols.TradingSessions.ISymbolTradingSessionValueSourceFactory));
            }
            
            // The interface is under Domain.Symbols.Exchangers and the implementation under
            // Infrastructure.Server.Symbol.Conversions; the key follows the interface.
            if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.ISymbolsForConversionProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.Conversions.SymbolsForConversionProvider), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Symbols.Exchangers.ISymbolsForConversionProvider));
            }
            
            // Keyed by the concrete TickChartSource, which is also its implementation and only
            // service type, like CachedWatchlistModel in GetRegistrations12; no interface reaches
            // it here.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.TickBars.TickChartSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.TickBars.TickChartSource), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.Infrastructure.Server.ChartSource.TickBars.TickChartSource));
            }
            
            // The implementation class name differs from the interface name. The match is on the
            // interface's FullName only, so renaming the implementation does not affect this key.
            if (serviceType.FullName == "Mobile.Infrastructure.WebView.IWebViewMessageTypeParser")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.WebView.WebViewMessageRouteParser), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.WebView.IWebViewMessageTypeParser));
            }
            
            // The key is IAppStartupTimeUtcHandler, but the registration also lists
            // IAppStartupTimeUtcProvider, served by AppStartupTimeUtcProvider.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcHandler")
            {
                // Example: typeof(IAppStartupTimeUtcProvider) matches no key in this method and
                // gets EmptyArray, even though this registration lists that interface first.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Analytic.AppStartupTimeUtcProvider), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcProvider), typeof(Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcHandler));
            }
            
            // A Scoped drawing level view model whose only service type is its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IExtendedDrawingLevelViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.ExtendedDrawingLevelViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IExtendedDrawingLevelViewModel));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.NewsInfoViewModelFactory), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModelFactory));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations19(Type serviceType)
        {
            // Both watchlist entries keep their interface and implementation in
            // Mobile.Domain.Watchlist.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IAllWatchlistSymbolRepository")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.AllWatchlistSymbolRepository), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Watchlist.IAllWatchlistSymbolRepository));
            }
            
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistDuplicatedNotificationService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistDuplicatedNotificationService), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.Watchlist.IWatchlistDuplicatedNotificationService));
            }
            
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.ISymbolFuturesTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolFuturesTranslator), InstanceKind.Transient, Owned.Default, typeof(Mobile.Infrastructure.Server.Symbol.ISymbolFuturesTranslator));
            }
            
            // The interface is under Domain.CId.EmailAlerts and the implementation under
            // Infrastructure.Server.Connection.CId.Alerts.
            if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.ICIdPriceAlertsRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.CIdPriceAlertsRepository), InstanceKind.Transient, Owned.Default, typeof(Mobile.Domain.CId.EmailAlerts.ICIdPriceAlertsRepository));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.IBrokerSiteIsNotAvailableErrorScreenViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.BrokerSiteIsNotAvailableErrorScreenViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.IBrokerSiteIsNotAvailableErrorScreenViewModel));
            }
            
            // A service rather than a view model, yet registered Scoped with Owned.Externally.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IChartPriceScrollableViewModelTapService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.ChartPriceScrollableViewModelTapService), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Chart.Trades.IChartPriceScrollableViewModelTapService));
            }
            
            // A concrete-class key with no interface: only a request for
            // AutochartistSymbolAliasesViewModel itself resolves it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.AutochartistSymbolAliasesViewModel));
            }
            
            return EmptyArray;
        }

        /// <summary>
        /// Same pattern: exact FullName match, otherwise EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations20(Type serviceType)
        {
            // The only Core.Tools key in this file; the implementation sits in
            // Core.Tools.Implementation.Threading, and a request for that concrete class has no
            // key here.
            if (serviceType.FullName == "Core.Tools.Threading.IInvokeActionService")
            {
                // IInvokeActionService is bound to InvokeActionInSeparateThreadService and also
                // exposed under that concrete type. Callers asking for the interface get this
                // implementation.
                return CreateRegistrations(typeof(Core.Tools.Implementation.Threading.InvokeActionInSeparateThreadService), InstanceKind.Transient, Owned.Default, typeof(Core.Tools.Threading.IInvokeActionService), typeof(Core.Tools.Implementation.Threading.InvokeActionInSeparateThreadService));
            }
            
            // The interface and implementation both live in
            // Infrastructure.Server.Connection.CId.Alerts, registered Scoped with
            // Owned.Externally.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Alerts.IMarginCallPersister")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.MarginCallPersister), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.IMarginCallPersister));
            }
            
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Memory.IMemoryMonitorSettingsService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Memory.MemoryMonitorSettingsService), InstanceKind.Transient, Owned.Default, typeof(Mobile.ViewModels.TestTools.Memory.IMemoryMonitorSettingsService));
            }
            
            // Fourth key in the smallest method; a miss costs four comparisons.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.ScalePrecision.IMainPanelScalePrecisionValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.ScalePrecision.MainPanelScalePrecisionValueSource), InstanceKind.Scoped, Owned.Externally, typeof(Mobile.ViewModels.Chart.Panels.ScalePrecision.IMainPanelScalePrecisionValueSource));
            }
            
            // Also reached when FullName is null, as it is for a generic type parameter, because
            // comparing null with a string literal is false.
            return EmptyArray;
        }
    }
}
