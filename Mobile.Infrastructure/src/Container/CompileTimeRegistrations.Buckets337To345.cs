/*
 * Maps a requested service type to its container registration by comparing Type.FullName with
 * fixed strings, spread over several static GetRegistrationsNNN methods that each handle a small
 * group of names. On the first equal string, a method returns what CreateRegistrations builds from
 * the implementation type, an InstanceKind, an Owned value and an explicit array of every service
 * type that implementation is exposed as. On a miss it returns the class's shared EmptyArray. The
 * methods are static, keep no state between calls and can be called in any order. The using
 * directives sit inside the namespace, so their names are resolved from
 * Mobile.Infrastructure.Container outward before the root.
 */
namespace Mobile.Infrastructure.Container
{
    using System;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Each GetRegistrationsNNN maps a fixed set of requested type names to one implementation,
        /// its InstanceKind, its Owned value and the list of service types it answers to. The first
        /// matching name wins, but the names within each method are distinct, so branch order does
        /// not change the result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations337(Type serviceType)
        {
            // Matching is by string, using C# ordinal, case-sensitive equality. Renaming or moving
            // a type updates every typeof in this file at compile time but not these literals, so
            // a stale name silently yields EmptyArray instead of failing the build. A null
            // serviceType throws NullReferenceException here. A type whose FullName is null, such
            // as a generic parameter, matches nothing.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IClosingProtoDealToLightDealTranslator")
            {
                // In every branch, Singleton is paired with Owned.None and Transient with
                // Owned.Transient. New entries keep that pairing.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.ClosingProtoDealToLightDealTranslator), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Server.Translators.IClosingProtoDealToLightDealTranslator)});
            }
            // Worked case: typeof(ICIdMainConnectionManager).FullName is
            // "Mobile.Domain.CId.Authentication.ICIdMainConnectionManager", which no literal in
            // this method equals. That request returns EmptyArray here even though the type heads
            // the array below.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider")
            {
                // One singleton implementation answers to five service types, four of them
                // declared in Mobile.Domain. Only ICIdCurrentProxyInfoProvider is tested in this
                // method, and it has to appear in the list it routes to.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.CId.Authentication.ICIdMainConnectionManager), typeof(Mobile.Domain.Connection.ICIdMainConnectionStatusProvider), typeof(Mobile.Domain.Connection.ICIdLoggedInUserService), typeof(Mobile.Domain.CId.Authentication.ICIdCommunicator), typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider)});
            }
            // The tutorial state interface is a Domain type while its class is in
            // Mobile.Infrastructure.Tutorial. It is registered as Transient, whereas the
            // connection manager above is a Singleton.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INeedOpenLiveAccountTutorialState")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.NeedOpenLiveAccountTutorialState), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.INeedOpenLiveAccountTutorialState)});
            }
            // InitialAppTypeProvider shares its interface's namespace,
            // Mobile.ViewModels.Services.Navigation, and is a Singleton with Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IInitialAppTypeProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.InitialAppTypeProvider), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Services.Navigation.IInitialAppTypeProvider)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel")
            {
                // The concrete class is listed as a service type alongside its interface. Only the
                // interface name is tested here, so requesting AggregatedPositionViewModel
                // directly does not reach this branch.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.IAggregatedPositionViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.AggregatedPositionViewModel)});
            }

            // Reached when none of the names above match, including a type handled by another
            // GetRegistrationsNNN method. This method returns an empty result rather than
            // throwing.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowingViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyFollowingViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowingViewModel));
            return EmptyArray;
        }

        /// <summary>
        /// There are six branches, all Singleton with Owned.None, so no entry in this method is
        /// Transient and each exposes exactly one service type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations338(Type serviceType)
        {
            // The bonus transaction repository interface is in Mobile.Domain.Bonuses and its class
            // is in Mobile.Infrastructure.Server.Repositories.Bonuses. Only the Domain literal is
            // compared.
            if (serviceType.FullName == "Mobile.Domain.Bonuses.IBonusTransactionRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Bonuses.BonusTransactionRepository), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Bonuses.IBonusTransactionRepository)});
            }
            // The push parser factory and its interface are both Infrastructure types under
            // Pushes.Messages.Notifications.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParserFactory")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.PushParserFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Pushes.Messages.Notifications.IPushParserFactory)});
            }
            // The class lives in Mobile.Infrastructure.AgreementConfirm, a shorter segment than
            // the Domain's AgreementConfirmation, so its location cannot be found by swapping the
            // namespace prefix.
            if (serviceType.FullName == "Mobile.Domain.AgreementConfirmation.IAgreementConfirmationRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.AgreementConfirm.AgreementConfirmationRepository), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.AgreementConfirmation.IAgreementConfirmationRepository)});
            }
            // This factory, the chart trade sheet factory and the new-alert content factory below
            // are all ViewModels-layer factories registered as Singletons.
            if (serviceType.FullName == "Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsProviderFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticsProviderFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticsProviderFactory)});
            }
            // The literal spells the FullScreenChart.Sheet segments exactly. A request for
            // ChartSymbolTradeSheetViewModelFactory by its class name gets EmptyArray from this
            // method.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartSymbolTradeSheetViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartSymbolTradeSheetViewModelFactory)});
            }
            // The alert content factory is matched under Apps.TradeApp.PriceAlerts.SetPriceAlert
            // and is the last of six Singleton names in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertContentViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertContentViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertContentViewModelFactory)});
            }

            // A request for any other FullName, including the class names used in the typeof
            // arguments above, returns EmptyArray.
            return EmptyArray;
        }

        /// <summary>
        /// There are two branches, both Transient with Owned.Transient, and each exposes only its
        /// own interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations339(Type serviceType)
        {
            // Bbsp appears as it stands in both the namespace and the interface name, and the
            // literal has to reproduce both occurrences.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetSettingsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.BbspTargetChartSheetSettingsViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetSettingsViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IPendingOrderExpiryViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IPendingOrderExpiryViewModel)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// There are three Singleton registrations, and the blotter item view model factory is the
        /// only factory among them.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations340(Type serviceType)
        {
            // The plant status repository interface is under Mobile.Domain.Repositories, while its
            // class sits directly in Mobile.Infrastructure.Server.Repositories with no further
            // segment.
            if (serviceType.FullName == "Mobile.Domain.Repositories.IBrokerCopyPlantStatusRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.BrokerCopyPlantStatusRepository), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Repositories.IBrokerCopyPlantStatusRepository)});
            }
            // TapTradeConfirmationService and its interface share Mobile.ViewModels.Services,
            // registered as one Singleton with Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Services.ITapTradeConfirmationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.TapTradeConfirmationService), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Services.ITapTradeConfirmationService)});
            }
            // BlotterItemViewModelFactory and its interface share
            // Mobile.ViewModels.Apps.Blotter.Items, and the registration exposes only the
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.IBlotterItemViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.BlotterItemViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Apps.Blotter.Items.IBlotterItemViewModelFactory)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// There are five branches. Three of them pair an interface with a class whose name does
        /// not simply drop the leading I, so each pairing has to be read from its call.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations341(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IPipsCalculationService")
            {
                // The implementation name adds an Implementation suffix rather than dropping the
                // leading I. The class is named explicitly here.
                return CreateRegistrations(typeof(Mobile.Domain.Trade.Calculations.PipsCalculationServiceImplementation), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Trade.Calculations.IPipsCalculationService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider")
            {
                // Requested by IManagedDepositAssetProvider, yet DepositAssetProvider also answers
                // to the domain IDepositAssetProvider. That second name is not tested in this
                // method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Assets.DepositAssetProvider), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider), typeof(Mobile.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider)});
            }
            // ICIdUrlService is declared in Mobile.Domain.CId.Configurations and answered by
            // Mobile.Infrastructure.CId.CIdUrlService. Only the Domain-side string is compared.
            if (serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdUrlService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.CIdUrlService), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.CId.Configurations.ICIdUrlService)});
            }
            // The spark chart settings view model is Transient, while the three services before it
            // in this method are Singletons.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.ISparkChartSettingsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.SparkChartSettingsViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Settings.ISparkChartSettingsViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.IStopLossTakeProfitPropertiesProvider")
            {
                // The implementation sits under Apps.TradeApp.SymbolOverview.Providers, outside
                // the interface's namespace. Its name carries a Mobile prefix the interface lacks,
                // so the pairing cannot be inferred from the names.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.MobileStopLossTakeProfitPropertiesProvider), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Symbols.Info.Providers.IStopLossTakeProfitPropertiesProvider)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// There are nine branches, spanning Core.Tools, Domain, Infrastructure and ViewModels
        /// types. The two view models are Transient and the rest are Singletons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations342(Type serviceType)
        {
            // This is the only branch here matching a Core namespace, with the interface in
            // Core.Tools.Compression and the class in Core.Tools.Implementation.Compression. These
            // typeof names carry no global:: prefix, so Core is looked up from
            // Mobile.Infrastructure.Container outward, as Mobile is in the other branches. Either
            // would bind to any nearer namespace or type with that name.
            if (serviceType.FullName == "Core.Tools.Compression.IGZipCompressionService")
            {
                return CreateRegistrations(typeof(Core.Tools.Implementation.Compression.GZipCompressionService), InstanceKind.Singleton, Owned.None, new[] {typeof(Core.Tools.Compression.IGZipCompressionService)});
            }
            // The cached market depth repository and its interface are both Domain types in
            // Symbols.MarketDepth.Cached.
            if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedRepository")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedRepository), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedRepository)});
            }
            // The literal spells Cid in mixed case inside IBestCidProxySequenceFactory, while
            // other names here use CId. Each string has to keep its own casing.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.IBestCidProxySequenceFactory")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.BestCidProxySequenceFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Iterator.IBestCidProxySequenceFactory)});
            }
            // ISoftKeyboardIsVisibleValueSource is declared in Mobile.ViewModels.ValueSources but
            // answered by Mobile.Infrastructure.ValueSources. The ViewModels literal is the one
            // compared.
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.ISoftKeyboardIsVisibleValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.ValueSources.SoftKeyboardIsVisibleValueSource), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.ValueSources.ISoftKeyboardIsVisibleValueSource)});
            }
            // The tutorial analytic daemon is an Infrastructure interface and class, registered as
            // a Singleton.
            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.Analytic.ITutorialAnalyticDaemon")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.TutorialAnalyticDaemon), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Tutorial.Daemons.Analytic.ITutorialAnalyticDaemon)});
            }
            // The quick trade settings tab factory is a Singleton with Owned.None, and its
            // interface and class share ViewModels.Settings.QuickTrade.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeSettingsTabViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.QuickTradeSettingsTabViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Settings.QuickTrade.IQuickTradeSettingsTabViewModelFactory)});
            }
            // The chart targets option view model is Transient, between Singleton registrations on
            // either side. Lifetimes are set per branch, not per namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartTargetsOptionViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartTargetsOptionViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Chart.Options.IChartTargetsOptionViewModel)});
            }
            // The rendering model interaction strategy provider is a Singleton that exposes only
            // its interface, like most entries in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IRenderingModelInteractionStrategyProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.RenderingModelInteractionStrategyProvider), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Chart.Drawings.IRenderingModelInteractionStrategyProvider)});
            }
            // The chart card view model is the second Transient entry in this method, and its
            // literal includes the full SymbolOverview.MainTab.Cards path.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewChartCardViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewChartCardViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewChartCardViewModel)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// There are seven branches, all Singleton except the start-copying warning page view
        /// model. The IFullScreenChartSymbolSetter and IStartCopyingWarningPageViewModel branches
        /// pass two service types each.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations343(Type serviceType)
        {
            // IVwapCalculationService and VwapCalculationService both sit in
            // Mobile.Domain.Symbols.MarketDepth, so this branch needs no Infrastructure type.
            if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.IVwapCalculationService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.VwapCalculationService), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Symbols.MarketDepth.IVwapCalculationService)});
            }
            // Mobile.Connection.Translators is its own namespace, apart from
            // Mobile.Infrastructure.Server.Translators and
            // Mobile.Infrastructure.Blotter.Translators used elsewhere in this file.
            if (serviceType.FullName == "Mobile.Connection.Translators.IProtoTickBarTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Connection.Translators.ProtoTickBarTranslator), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Connection.Translators.IProtoTickBarTranslator)});
            }
            // The proto log formatter is under Infrastructure.Blotter.Translators, not
            // Server.Translators, and the literal must follow that path.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoLogFormatter")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.ProtoLogFormatter), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Blotter.Translators.IProtoLogFormatter)});
            }
            // CopySizeFormatter and its interface are ViewModels.Instrumentation.Formatting types,
            // registered as one Singleton.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.ICopySizeFormatter")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Formatting.CopySizeFormatter), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Instrumentation.Formatting.ICopySizeFormatter)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Symbol.IFullScreenChartSymbolSetter")
            {
                // The setter interface routes to FullScreenChartSymbolProvider, which also answers
                // to IFullScreenChartSymbolProvider. The provider interface name is not tested in
                // this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Symbol.FullScreenChartSymbolProvider), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Chart.Symbol.IFullScreenChartSymbolProvider), typeof(Mobile.ViewModels.Chart.Symbol.IFullScreenChartSymbolSetter)});
            }
            // The light symbol view model factory is a Singleton, while the start-copying page
            // view model after it is Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.LightSymbolViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningPageViewModel")
            {
                // The implementation is in the Copying namespace while the interface is under
                // Followers.StartCopying. The pairing is written out explicitly, not derived from
                // the names. The concrete class is also a service type, but only the interface
                // name routes here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningPageViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// A request for the open generic IAsyncSymbolDependentTranslator&lt;,&gt; has FullName
        /// "Mobile.Infrastructure.Server.Translators.IAsyncSymbolDependentTranslator`2" with no
        /// bracketed arguments. It therefore does not equal the first literal, and this method
        /// returns EmptyArray for it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations344(Type serviceType)
        {
            // FullName of a closed generic embeds each type argument's assembly-qualified name,
            // including Version=5.0.0.0. If the Core.Protobuf or Mobile.Domain assembly version
            // changes, this literal stops matching and the request falls through to EmptyArray,
            // while the typeof below still compiles.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IAsyncSymbolDependentTranslator`2[[Core.Protobuf.Server.Common.ProtoTraderGetPriceSnapshotRes, Core.Protobuf, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null],[Mobile.Domain.Deals.IDepthSnapshot, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
            {
                // The service list uses the same closed generic. The string above must describe
                // exactly this construction, with the type arguments in the same order.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.DepthSnapshotAsyncMultiTranslator), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Server.Translators.IAsyncSymbolDependentTranslator<Core.Protobuf.Server.Common.ProtoTraderGetPriceSnapshotRes, Mobile.Domain.Deals.IDepthSnapshot>)});
            }
            // The application name provider and its interface both live in
            // Mobile.Infrastructure.Server.Services and are registered as a Singleton.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Services.IFullApplicationNameProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Services.FullApplicationNameProvider), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Infrastructure.Server.Services.IFullApplicationNameProvider)});
            }
            // The speed monitor interface is Domain-level, in Mobile.Domain.Connection, while the
            // class is in Mobile.Infrastructure.Server.Ping. The Domain string decides the match.
            if (serviceType.FullName == "Mobile.Domain.Connection.IMarketDataConnectionSpeedMonitor")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Ping.MarketDataConnectionSpeedMonitor), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Connection.IMarketDataConnectionSpeedMonitor)});
            }
            // The trade button event source is one Singleton with Owned.None, matched by its
            // ViewModels.Symbols.Trade.TradeButtons name.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.TradeButtons.ITradeButtonEventSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.TradeButtons.TradeButtonEventSource), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Symbols.Trade.TradeButtons.ITradeButtonEventSource)});
            }
            // The quick trade view model factory is a Singleton, while the settings view model
            // after it is Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.SymbolQuickTradeViewModelFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModelFactory)});
            }
            // The asset class settings view model is Transient with Owned.Transient, like the
            // crash-test command at the end of this method. The other six are Singletons.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.AssetsSettings.AssetClassSettingsViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Settings.AssetsSettings.IAssetClassSettingsViewModel)});
            }
            // The equidistant price channel line strategy is a Singleton. Its literal is one of
            // the longest here, and every segment of it has to match exactly.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelAdditionalLineInteractionStrategy")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.EquidistantPriceChannelAdditionalLineInteractionStrategy), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelAdditionalLineInteractionStrategy)});
            }
            // The crash-test command is matched like any other name. Requesting it by its class
            // name CrashTestWithTimeoutCommand returns EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICrashTestWithTimeoutCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.CrashTestWithTimeoutCommand), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICrashTestWithTimeoutCommand)});
            }

            return EmptyArray;
        }

        /// <summary>
        /// There are ten branches, the most of any method here, and two of them match concrete
        /// classes requested directly. Only three are Singletons: the version-mismatch dialog
        /// service, DefaultIndicatorJsonFactory and the account validator.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations345(Type serviceType)
        {
            // The interface is a Domain service in Mobile.Domain.Services, while the class is in
            // Mobile.Infrastructure.Monitors, a namespace that differs from the interface's by
            // more than the layer prefix.
            if (serviceType.FullName == "Mobile.Domain.Services.IShowDialogOnAppVersionMismatchService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Monitors.ShowDialogOnAppVersionMismatchService), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.Domain.Services.IShowDialogOnAppVersionMismatchService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Charts.DownloadChartsViewModel")
            {
                // Requested by its own concrete type with no interface. The requested name and the
                // single service type are the same class, and the instance is created fresh on
                // each request.
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Charts.DownloadChartsViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.TestTools.Charts.DownloadChartsViewModel)});
            }
            // SimpleShareLinkGenerationService is Transient with Owned.Transient, unlike most
            // services in this file, which are Singletons.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareLinkGenerationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareLinkGenerationService), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareLinkGenerationService)});
            }
            // Kyc is used as it stands in this namespace and the next, and the literals must keep
            // that casing, since KYC would be a different string under the ordinal match.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.State.ISectionStateCalculator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.State.SectionStateCalculator), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Kyc.Sections.State.ISectionStateCalculator)});
            }
            // The document upload form view model lives under Kyc.Sections.Final.DocumentUpload
            // and is Transient, as is the section state calculator above it.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadFormViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycProfileDocumentUploadFormViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadFormViewModel)});
            }
            // The full-screen progress view model is Transient, as are the other view models
            // registered in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Progress.IFullScreenProgressViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Progress.FullScreenProgressViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Controls.Progress.IFullScreenProgressViewModel)});
            }
            // DefaultIndicatorJsonFactory is a Singleton with Owned.None, placed between two
            // Transient registrations.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.IDefaultIndicatorJsonFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.DefaultIndicatorJsonFactory), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Chart.Settings.IDefaultIndicatorJsonFactory)});
            }
            // This chart behavior is Transient with Owned.Transient. The ThreadSafe prefix is part
            // of the matched string, and the registration call itself carries no threading
            // argument.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextSelectedPriceScrollableItemBehavior")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContextSelectedPriceScrollableItemBehavior), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextSelectedPriceScrollableItemBehavior)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages.BrokerMessagesViewModel")
            {
                // Same pattern as DownloadChartsViewModel above: a concrete view model registered
                // only under itself.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages.BrokerMessagesViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages.BrokerMessagesViewModel)});
            }
            // TradingAccountViewModelValidator is a Singleton, the last of three in this method,
            // while every view model before it is Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountViewModelValidator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.TradingAccountViewModelValidator), InstanceKind.Singleton, Owned.None, new[] {typeof(Mobile.ViewModels.Accounts.ITradingAccountViewModelValidator)});
            }

            // Ten literals are compared before this return, so a miss in this method costs ten
            // FullName reads and string comparisons.
            return EmptyArray;
        }
    }
}
