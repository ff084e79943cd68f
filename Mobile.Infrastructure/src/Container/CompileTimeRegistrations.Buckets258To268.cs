/*
 * Maps a requested service type to the component registrations that provide it, for eleven buckets
 * of the partial CompileTimeRegistrations class. Each GetRegistrationsNNN method compares
 * serviceType.FullName with a fixed set of names. On the first match it passes four things to
 * CreateRegistrations and returns the result: the implementation type, an InstanceKind, an Owned
 * value and the service types it answers for. When no name matches, the method returns EmptyArray
 * rather than null, so a miss is an empty result. The methods are static and keep no state of
 * their own; CreateRegistrations and EmptyArray are defined in another part of the class.
 */
namespace Mobile.Infrastructure.Container {
    using System;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    
    /// <summary>Class CompileTimeRegistrations.</summary>
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations {

        /// <summary>
        /// String == on FullName is ordinal and case-sensitive, so only the exact
        /// namespace-qualified name matches. A request for Core.Tools.Time.IStopwatchFactory yields
        /// registrations built for StopwatchFactory, while a name differing only in case falls
        /// through to EmptyArray. A null serviceType throws on the FullName access, and a type
        /// whose FullName is null matches nothing.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations258(Type serviceType) {

            // The request is matched by a string, but the implementation is passed as a Type.
            // Renaming or moving the interface therefore makes this branch stop matching with no
            // compile error, whereas renaming the implementation breaks the typeof at compile
            // time.
            if (serviceType.FullName == "Core.Tools.Time.IStopwatchFactory") {
                return CreateRegistrations(typeof(global::Core.Tools.Implementation.Time.StopwatchFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Core.Tools.Time.IStopwatchFactory)});
            }

            // CreateNew paired with Owned.Externally is the most common combination in this file.
            // The service-type list holds only the requested interface, so the registration names
            // just that one type.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IUpdateKycRequestCalculator") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.UpdateKycRequestCalculator), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IUpdateKycRequestCalculator)});
            }

            // A Domain tutorial-state interface is bound to an Infrastructure class. Every
            // SharedSingleThreaded entry in this file pairs that kind with Owned.Internally, as
            // this one does.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFreeToStartTradingTutorialState") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FreeToStartTradingTutorialState), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFreeToStartTradingTutorialState)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Settings.ITargetSettingsService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.Common.Settings.TargetSettingsService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Targets.Common.Settings.ITargetSettingsService)});
            }

            // Only the interface name leads into this branch: a request made by the concrete
            // AddFundsViewModel name does not match here, even though the class is in the
            // service-type list. This is the only PerResolve entry in the file, and it pairs that
            // kind with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsViewModel") {
                // Listing both the interface and AddFundsViewModel lets one instance serve requests
                // for either type. One per screen: its Export shares it within the Copy scope, which
                // no container here opens (one for the app came back disposed from the back stack).
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsViewModel), InstanceKind.PerResolve, Owned.Yes, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsViewModel),
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsViewModel)});
            }

            // Reached when none of the five names above matched; EmptyArray keeps the lookup
            // result non-null.
            return EmptyArray;
        }

        /// <summary>
        /// Five independent name checks. Their order would matter only if two branches tested the
        /// same name: the first would return and the later one would never run.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations259(Type serviceType) {

            // The interface is in Mobile.Connection.Handlers and the implementation in
            // Mobile.Infrastructure.Connection.Handlers, under a different class name. The lookup
            // only needs the requested FullName to equal the interface's string exactly.
            if (serviceType.FullName == "Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.Handlers.MobileTradingPingResponseFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory)});
            }

            // A validator interface bound to a same-namespace class, created new with external
            // ownership like the rest of this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeStopLossViewModelValidator") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.QuickTrade.Validation.QuickTradeStopLossViewModelValidator), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeStopLossViewModelValidator)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionBar.ITitleViewTypeProvider") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ActionBar.TitleViewTypeProvider), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Controls.ActionBar.ITitleViewTypeProvider)});
            }

            // The names checked in this bucket are unrelated to each other; grouping them in one
            // method does not link their registrations.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingCommandFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingCommandFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingCommandFactory)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.IAccountSelectorViewModelFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.AccountSelectorViewModelFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.IAccountSelectorViewModelFactory)});
            }

            // Reached when none of the five names in this bucket matched.
            return EmptyArray;
        }

        /// <summary>
        /// Three names: two resolve to shared single-threaded components and one is created new.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations260(Type serviceType) {

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.Signals.Bbsp.IBbspTargetsTranslator") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Trading.Signals.Bbsp.BbspTargetsTranslator), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Server.Trading.Signals.Bbsp.IBbspTargetsTranslator)});
            }

            // Both IReferTabViewModel and ReferTabViewModel are passed as service types, so the
            // registrations carry the class as well as the interface. Only the interface name
            // leads into this branch.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel),
                            typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel)});
            }

            // The interface and implementation share a namespace, and the interface is the only
            // service type listed.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.ITickT1MagneticStrategy") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.TickT1MagneticStrategy), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Crosshair.Magnetic.ITickT1MagneticStrategy)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// Two of the four names in this bucket are concrete classes, not interfaces, so a request
        /// for the class type itself is what matches them.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations261(Type serviceType) {

            // An Infrastructure interface bound to a same-namespace class, created new with
            // external ownership.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Account.LegalEntities.ILegalEntityTranslator") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Account.LegalEntities.LegalEntityTranslator), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Server.Account.LegalEntities.ILegalEntityTranslator)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycProfileListValueViewModelsFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Properties.KycProfileListValueViewModelsFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Kyc.Properties.IKycProfileListValueViewModelsFactory)});
            }

            // Matches the concrete PositionViewModel name and registers the class under both
            // IPositionViewModel and itself. A request made by the IPositionViewModel name is not
            // tested in this method and returns EmptyArray here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel),
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel)});
            }


            // The class is registered only under its own type, with no interface in the
            // service-type list.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.ShowAffectedSymbolsHtmlViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.ShowAffectedSymbolsHtmlViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.ShowAffectedSymbolsHtmlViewModel)});
            }

            // Reached when neither of the two interface names nor the two class names above
            // matched.
            return EmptyArray;
        }

        /// <summary>
        /// Four names: the first resolves to a shared single-threaded component and the other three
        /// are created new.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations262(Type serviceType) {

            // The interface and implementation both sit in the Mobile.AlgoModel.SymbolsApi.Big
            // namespace, shared single-threaded with internal ownership.
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolSubscription") {
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.SymbolsApi.Big.BigSymbolSubscription), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolSubscription)});
            }

            // A Domain interface bound to an Infrastructure class, the same split as several other
            // entries in this file.
            if (serviceType.FullName == "Mobile.Domain.CId.IForgotCIdPasswordRequestFactory") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.ForgotCIdPasswordRequestFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.CId.IForgotCIdPasswordRequestFactory)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorCollectionFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IndicatorCollectionFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorCollectionFactory)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IRectangleParametersFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleParametersFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.IRectangleParametersFactory)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// Seven names. A miss runs all seven string comparisons before returning EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations263(Type serviceType) {

            // The Domain interface resolves to a class under Infrastructure.Server.Symbol.Quotes,
            // so code asking for the Domain contract gets the server-side implementation.
            if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.IQuotesUpdatingService") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.Quotes.QuotesUpdatingService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Symbols.Quotes.IQuotesUpdatingService)});
            }

            if (serviceType.FullName == "Mobile.Domain.Services.IAppPermissionsService") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.AppPermissionsService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Services.IAppPermissionsService)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierViewModelFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Info.SymbolDynamicLeverageTierViewModelFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierViewModelFactory)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.IStopLossPipsDefaultValueService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.StopLossPipsDefaultValueService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Services.IStopLossPipsDefaultValueService)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelAdjustFrameService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.EquidistantPriceChannelAdjustFrameService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelAdjustFrameService)});
            }

            // The test-tools command is shared single-threaded with internal ownership, unlike the
            // created-new services earlier in this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IToggleMemoryMonitorCommand") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ToggleMemoryMonitorCommand), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IToggleMemoryMonitorCommand)});
            }

            // The last name in this bucket; it also resolves to a shared single-threaded view
            // model.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderDetailsCardViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderDetailsCardViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderDetailsCardViewModel)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// Six names. One entry lists a second interface that no branch in this file tests by name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations264(Type serviceType) {

            // Both the interface and the implementation are in the Domain namespace; no
            // Infrastructure class is involved in this registration.
            if (serviceType.FullName == "Mobile.Domain.Trading.TradingQueue.IClosePositionsService") {
                return CreateRegistrations(typeof(global::Mobile.Domain.Trading.TradingQueue.ClosePositionsService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Trading.TradingQueue.IClosePositionsService)});
            }

            // The requested name is IIsSymbolSubscribedProvider, but the service-type list also
            // names IIsSymbolSubscribedChanger, so IsSymbolSubscribedService is registered for
            // both. A request made by the changer's own name is not tested anywhere in this file.
            if (serviceType.FullName == "Mobile.Domain.Symbols.IIsSymbolSubscribedProvider") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.IsSymbolSubscribedService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Symbols.IIsSymbolSubscribedProvider),
                            typeof(global::Mobile.Infrastructure.Server.Symbol.IIsSymbolSubscribedChanger)});
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemController") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Items.BlotterItemController), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Blotter.Items.IBlotterItemController)});
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.TradingAccount.ITradingAccountCreatedAnalyticMonitor") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.TradingAccount.TradingAccountCreatedAnalyticMonitor), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Analytic.Monitors.TradingAccount.ITradingAccountCreatedAnalyticMonitor)});
            }

            // Like PositionViewModel, this branch matches the concrete AggregatedPositionViewModel
            // name and lists the interface plus the class.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel),
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel)});
            }

            // Created new with external ownership; the other Copy-app entries in this file also
            // use CreateNew, except AddFundsViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingService)});
            }

            // Reached when none of the six names above matched.
            return EmptyArray;
        }

        /// <summary>
        /// Three names, all created new with external ownership.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations265(Type serviceType) {

            // A Domain chat interface resolves to a class from Mobile.Infrastructure.Chat.
            if (serviceType.FullName == "Mobile.Domain.Chat.IChatMessageLoader") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chat.ChatMessageLoader), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Chat.IChatMessageLoader)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.IFibonacciTimezonesLevelsService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.FibonacciTimezonesLevelsService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.IFibonacciTimezonesLevelsService)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details.IPositionDetailsCardsViewModelFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details.PositionDetailsCardsViewModelFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details.IPositionDetailsCardsViewModelFactory)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// Ten names, the most of any method here. A miss runs all ten comparisons and then returns
        /// EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations266(Type serviceType) {

            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IUpdateAccountsInBlotterFilterService") {
                return CreateRegistrations(typeof(global::Mobile.Domain.Blotter.Filter.Update.UpdateAccountsInBlotterFilterService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Blotter.Filter.Update.IUpdateAccountsInBlotterFilterService)});
            }

            // The second tutorial state in this file; like the first, it is shared single-threaded
            // with internal ownership.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IWaitForProfitTutorialState") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.WaitForProfitTutorialState), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IWaitForProfitTutorialState)});
            }

            // An Infrastructure interface and class in the same namespace, created new with
            // external ownership.
            if (serviceType.FullName == "Mobile.Infrastructure.Chart.Settings.IChartPlotTypeJsonConverter") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.Settings.ChartPlotTypeJsonConverter), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Chart.Settings.IChartPlotTypeJsonConverter)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.IInvertedRateAvailabilityService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.InvertedRateAvailabilityService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Services.IInvertedRateAvailabilityService)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Filter.IChartPositionFilterFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Filter.ChartPositionFilterFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Filter.IChartPositionFilterFactory)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParametersFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.Lines.LineStyleParametersFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParametersFactory)});
            }

            // This is the only Transient entry in the file, paired with Owned.Yes. The branch is
            // entered by the interface name only, even though the class is also in the
            // service-type list.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel") {
                // Registered under both the interface and the class; transient as its Export (see
                // the class's registration): the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel), InstanceKind.Transient, Owned.Yes, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel),
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel)});
            }

            // The view model is registered under its interface alone, shared single-threaded.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.CloseFilteredPositionsViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetDetailsViewModelFactory") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Target.BlotterTargetDetailsViewModelFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetDetailsViewModelFactory)});
            }

            // The implementation comes from the Mobile.Views namespace, while the interface is
            // under Mobile.ViewModels. This is the one entry in the file that binds a Views class
            // to a ViewModels contract.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.ITextParametersFactory") {
                return CreateRegistrations(typeof(global::Mobile.Views.Drawings.TextParametersFactory), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.Panels.Drawings.ITextParametersFactory)});
            }

            // Reached when none of the ten names above matched.
            return EmptyArray;
        }

        /// <summary>
        /// Three names. The last branch has no braces and passes its service type directly rather
        /// than inside a Type array.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations267(Type serviceType) {

            // A back-stack interface bound to a same-namespace class, created new with external
            // ownership.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.BackStack.IUIThreadTopViewModelService") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Navigation.BackStack.UIThreadTopViewModelService), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.ViewModels.Services.Navigation.BackStack.IUIThreadTopViewModelService)});
            }

            // Registered under both IMainPriceAlertsTabViewModel and the class, shared
            // single-threaded.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel),
                            typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel)});
            }

   // The only entry in the file using InstanceKind.Singleton, and the only one using Owned.No.
   // Without braces, only the return belongs to the if, so a miss continues to the EmptyArray
   // return below.
   if (serviceType.FullName == "Mobile.Domain.CId.ELRONEX.IElronexBrowserService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.CId.ELRONEX.ElronexBrowserService), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.CId.ELRONEX.IElronexBrowserService));
            // Reached when all three names in this bucket, including the unbraced branch, miss.
            return EmptyArray;
        }

        /// <summary>
        /// Seven names: four are created new and three resolve to shared single-threaded
        /// components.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations268(Type serviceType) {

            // The interface and implementation are both in Mobile.Domain.Symbols; a request for
            // IShiftedQuotesProvider gets SimpleShiftedQuotesProvider.
            if (serviceType.FullName == "Mobile.Domain.Symbols.IShiftedQuotesProvider") {
                return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.SimpleShiftedQuotesProvider), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Symbols.IShiftedQuotesProvider)});
            }

            // A Domain repository interface resolves to a class under
            // Infrastructure.Server.EconomicCalendar.
            if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.Repositories.IEconomicCalendarRepository") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.EconomicCalendar.Repositories.EconomicCalendarRepository), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.EconomicCalendar.Repositories.IEconomicCalendarRepository)});
            }

            if (serviceType.FullName == "Mobile.Domain.Symbols.IGslScheduleRepository") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Symbols.GslScheduleRepository), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Domain.Symbols.IGslScheduleRepository)});
            }

            // An Infrastructure interface and class in the same namespace, created new with
            // external ownership.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IProxyHostNameResolver") {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.BestProxy.ProxyHostNameResolver), InstanceKind.CreateNew, Owned.Externally, new Type[] {
                            typeof(global::Mobile.Infrastructure.Connection.BestProxy.IProxyHostNameResolver)});
            }

            // Shared single-threaded with internal ownership, the kind used by the last three
            // entries of this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextPersistenceBehavior") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContextPersistenceBehavior), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextPersistenceBehavior)});
            }

            // The second test-tools command in this file, registered the same way as the
            // memory-monitor command.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ITogglePerformanceMonitorCommand") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.TogglePerformanceMonitorCommand), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ITogglePerformanceMonitorCommand)});
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentStatusValueSource") {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentStatusValueSource), InstanceKind.SharedSingleThreaded, Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentStatusValueSource)});
            }

            // The file's last fallback: a name absent from this bucket yields EmptyArray.
            return EmptyArray;
        }
    }
}
