/*
 * Answers a container's question of which registrations belong to a requested service type, one
 * bucket of names per GetRegistrationsNNN method in this partial class. Each method reads the
 * type's FullName once, compares it against string literals with ordinal, case-sensitive equality,
 * and returns the first match built by CreateRegistrations from the implementation type, its
 * lifetime, its ownership and the service types it is exposed under. Every entry here pairs
 * Transient with Owned.ByConsumer and Singleton with Owned.ByContainer. When no literal matches,
 * the shared EmptyArray comes back, so callers never receive null from these methods.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.SymbolsApi.Big;
using Mobile.Domain.Autochartist;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Equality;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Mobile.Infrastructure.Autochartist;
using Mobile.Infrastructure.Automate.AlgoFileProcessing;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Copy.StrategyProviders;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Server.ChartSource.ServerTimeBars;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Mobile.Infrastructure.Server.Connection.CId.Watchlist;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;
using Mobile.Infrastructure.Server.Statistic;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Accounts.ValueSources;
using Mobile.ViewModels.AppleHiddenEmailPage;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.QuickTrade.Validation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.Views.Drawings;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Maps one requested service type to its registrations by comparing the type's full name.
        /// A type not listed here gets EmptyArray rather than null, so callers can treat "not
        /// registered" as an empty result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations433(Type serviceType)
        {
            // FullName is null for generic type parameters and open generic types. A null name
            // matches no branch and ends in EmptyArray.
            var name = serviceType.FullName;

            // Transient with Owned.ByConsumer: each resolve yields a new instance, and the
            // consumer, not the container, is responsible for ending it.
            if (name == "Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.ICanRestartCopyValidator")
                return CreateRegistrations(typeof(CanRestartCopyValidator), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(ICanRestartCopyValidator) });

            // The factory is transient and owned by the consumer, so two consumers that each
            // resolve IOrderValuesFactory hold separate factory instances rather than sharing one.
            if (name == "Mobile.ViewModels.ValueSources.Orders.IOrderValuesFactory")
                return CreateRegistrations(typeof(OrderValuesFactory), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IOrderValuesFactory) });

            // Singleton with Owned.ByContainer: one shared instance whose lifetime the container
            // owns. The comparer holds no fields, so sharing it needs no per-consumer state.
            if (name == "Mobile.ViewModels.Apps.CopyApp.Copying.Grouping.IBrokerViewModelItemsComparer")
                return CreateRegistrations(typeof(BrokerViewModelItemsComparer), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IBrokerViewModelItemsComparer) });

            // Reached when none of the names above match.
            return EmptyArray;
        }

        /// <summary>
        /// Each name is tested once in this method, so the order of the checks does not change
        /// which registration is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations434(Type serviceType)
        {
            // The name is read into a local once so that every check below compares the same
            // string. As in the other buckets, a type whose FullName is null reaches the final
            // EmptyArray.
            var name = serviceType.FullName;

            // Exposed only under its interface. A lookup by the concrete FollowerRoiService name
            // matches nothing in this method and returns EmptyArray.
            if (name == "Mobile.Domain.Copy.Followers.Roi.IFollowerRoiService")
                return CreateRegistrations(typeof(FollowerRoiService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IFollowerRoiService) });

            // Singleton owned by the container. Every consumer that resolves
            // IRemoteGuiSettingsLoader receives the same loader instance.
            if (name == "Mobile.Infrastructure.Server.Connection.CId.GuiSettings.IRemoteGuiSettingsLoader")
                return CreateRegistrations(typeof(RemoteGuiSettingsLoader), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IRemoteGuiSettingsLoader) });

            // One validator instance is shared by all consumers. Any state it keeps between calls
            // is therefore seen by every caller.
            if (name == "Mobile.ViewModels.Validation.Protection.IQuickTradeTakeProfitPipsRangeValidator")
                return CreateRegistrations(typeof(QuickTradeTakeProfitPipsRangeValidator), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IQuickTradeTakeProfitPipsRangeValidator) });

            // The key is a string literal, not a typeof expression. If the interface moves to
            // another namespace, the typeof in the array follows the change but this comparison no
            // longer matches, and the lookup falls through to EmptyArray.
            if (name == "Mobile.ViewModels.Chart.Services.IIndicatorPanelYTransformationCalculationService")
                return CreateRegistrations(typeof(IndicatorPanelYTransformationCalculationService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IIndicatorPanelYTransformationCalculationService) });

            // Singleton keyed by the interface's full name. Consumers share one placement strategy
            // instance for the container's lifetime.
            if (name == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IBeamDrawingPlacementStrategy")
                return CreateRegistrations(typeof(BeamDrawingPlacementStrategy), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IBeamDrawingPlacementStrategy) });

            // The prototype factory keeps no fields, so one shared instance serves every order
            // screen.
            if (name == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewPositionPrototypeFactory")
                return CreateRegistrations(typeof(NewPositionPrototypeFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(INewPositionPrototypeFactory) });

            // A closed generic's full name embeds its argument's assembly-qualified name,
            // including Version=5.0.0.0. If the Mobile.Domain assembly's name or version changes,
            // this string stops matching and the lookup returns EmptyArray. LightSymbolsFilter
            // stays transient, so each resolve yields a fresh filter.
            if (name == "Mobile.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter`1[[Mobile.Domain.Symbols.ILightSymbol, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(LightSymbolsFilter), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(ILightSymbolsFilter), typeof(IRepositoryItemsFilter<ILightSymbol>) });

            // A singleton value source, so every consumer reads from the same instance and
            // observes the same value. Contrast this with the transient value source in
            // GetRegistrations438, where each consumer gets its own.
            if (name == "Mobile.ViewModels.Accounts.ValueSources.IIsCreatingAnyTradingAccountValueSource")
                return CreateRegistrations(typeof(IsCreatingAnyTradingAccountValueSource), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IIsCreatingAnyTradingAccountValueSource) });

            // None of the seven names matched, so the empty result is returned instead of null.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket with four keys. Two keys are interface names, and one is the concrete class
        /// SymbolPriceAlertsTabViewModel. Whatever name a caller asks for must equal one of these
        /// literals exactly.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations435(Type serviceType)
        {
            // FullName includes the namespace, so a type with the same simple name in another
            // namespace does not match any literal here.
            var name = serviceType.FullName;

            // One shared service for every consumer. Through it they all share the same get API,
            // whose last response acts as the cached favourites list.
            if (name == "Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProvidersService")
                return CreateRegistrations(typeof(FavoriteStrategyProvidersService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IFavoriteStrategyProvidersService) });

            // Singleton interaction strategy. One instance serves every consumer that resolves
            // IEquidistantPriceChannelInteractionStrategy.
            if (name == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelInteractionStrategy")
                return CreateRegistrations(typeof(EquidistantPriceChannelInteractionStrategy), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IEquidistantPriceChannelInteractionStrategy) });

            // The concrete class is listed alongside its interface, so the view model resolves by
            // either; being transient, each tab gets its own.
            if (name == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SymbolPriceAlertsTabViewModel")
                return CreateRegistrations(typeof(SymbolPriceAlertsTabViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(ISymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabViewModel) });

            // Only the factory itself is registered here, as a shared singleton. This entry says
            // nothing about the lifetime of whatever the factory creates.
            if (name == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings.IWarningViewModelFactory")
                return CreateRegistrations(typeof(WarningViewModelFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IWarningViewModelFactory) });

            // Falls through here for every name outside the four above, including
            // ISymbolPriceAlertsTabViewModel. That interface appears in a service list but is not
            // itself a key in this method.
            return EmptyArray;
        }

        /// <summary>
        /// This bucket holds nine keys. Two of them, ILightSymbolsFilter and
        /// IPlatformDeactivatedViewModel, carry service lists that name more types than the key
        /// alone.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations436(Type serviceType)
        {
            // Compared by value against each literal below. The first equal literal decides the
            // returned registration.
            var name = serviceType.FullName;

            // Singleton repository owned by the container. All consumers share the same
            // AutochartistRepository instance.
            if (name == "Mobile.Domain.Autochartist.IAutochartistRepository")
                return CreateRegistrations(typeof(AutochartistRepository), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IAutochartistRepository) });

            // Shared settings object. Every consumer resolving IAssetClassSettings gets the one
            // instance the container holds.
            if (name == "Mobile.ViewModels.Services.AssetClass.IAssetClassSettings")
                return CreateRegistrations(typeof(AssetClassSettings), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IAssetClassSettings) });

            // The service list also names PlatformDeactivatedViewModel, but only the interface
            // name is tested here. A request by the concrete class name does not match in this
            // method.
            if (name == "Mobile.ViewModels.PlatformDeactivatedPage.IPlatformDeactivatedViewModel")
                return CreateRegistrations(typeof(PlatformDeactivatedViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IPlatformDeactivatedViewModel), typeof(PlatformDeactivatedViewModel) });

            // Singleton localization service. A single instance answers for every consumer.
            if (name == "Mobile.ViewModels.Localization.ITradeSideLocalizationService")
                return CreateRegistrations(typeof(TradeSideLocalizationService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(ITradeSideLocalizationService) });

            // The stop-limit factory keeps no fields; each call builds a new tab view model with
            // its own producer and event set.
            if (name == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModelFactory")
                return CreateRegistrations(typeof(NewStopLimitPendingOrderTabViewModelFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(INewStopLimitPendingOrderTabViewModelFactory) });

            // Same shape as the deactivated-page entry. It is keyed by the interface, lists both
            // interface and class, and is transient, so each resolve gives the consumer its own
            // tree view model.
            if (name == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel")
                return CreateRegistrations(typeof(FindAndAddSymbolTreeViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IFindAndAddSymbolTreeViewModel), typeof(FindAndAddSymbolTreeViewModel) });

            // Same implementation and service list as the IRepositoryItemsFilter<ILightSymbol>
            // entry in GetRegistrations434. Keep the two entries identical, or the instance a
            // consumer gets will depend on which key it asked for.
            if (name == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.ILightSymbolsFilter")
                return CreateRegistrations(typeof(LightSymbolsFilter), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(ILightSymbolsFilter), typeof(IRepositoryItemsFilter<ILightSymbol>) });

            // Transient and consumer-owned. Each menu that resolves it gets a separate
            // StopCopyingMenuItemViewModel.
            if (name == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IStopCopyingMenuItemViewModel")
                return CreateRegistrations(typeof(StopCopyingMenuItemViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IStopCopyingMenuItemViewModel) });

            // Keyed only by the interface name, though the list includes
            // AppleHiddenEmailPageViewModel. Each resolve yields a new page view model that the
            // consumer owns.
            if (name == "Mobile.ViewModels.AppleHiddenEmailPage.IAppleHiddenEmailPageViewModel")
                return CreateRegistrations(typeof(AppleHiddenEmailPageViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IAppleHiddenEmailPageViewModel), typeof(AppleHiddenEmailPageViewModel) });

            // One renderer instance is shared by every consumer, with its lifetime held by the
            // container.
            if (name == "Mobile.Views.Drawings.IFibonacciRetracementRenderer")
                return CreateRegistrations(typeof(FibonacciRetracementRenderer), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IFibonacciRetracementRenderer) });

            // Returned for any name not among the nine literals, so a miss is an empty array
            // rather than null.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket of eight keys. One is a closed generic name whose match depends on the embedded
        /// assembly identity.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations437(Type serviceType)
        {
            // Read once. The generic key below only matches when this string carries exactly the
            // same assembly version and culture text.
            var name = serviceType.FullName;

            // Keyed by the closed generic name, which carries the assembly version as above. The
            // same singleton is also exposed through IRegistrationDataEqualer.
            if (name == "Mobile.Domain.Equality.IEqualer`1[[Mobile.Domain.ProfileManagement.RegistrationData, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(RegistrationDataEqualer), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IRegistrationDataEqualer), typeof(IEqualer<RegistrationData>) });

            // Singleton URL provider shared by all consumers.
            if (name == "Mobile.Infrastructure.Services.IProfileByNicknameUrlProvider")
                return CreateRegistrations(typeof(ProfileByNicknameUrlProvider), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IProfileByNicknameUrlProvider) });

            // Registered as a singleton owned by the container, so at most one PromptReviewDaemon
            // instance exists per container, whoever resolves it.
            if (name == "Mobile.Infrastructure.PromptReview.IPromptReviewDaemon")
                return CreateRegistrations(typeof(PromptReviewDaemon), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IPromptReviewDaemon) });

            // The implementation's name differs from the interface; lookups must use
            // IAnalyticEventCommonPropertiesProvider.
            if (name == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IAnalyticEventCommonPropertiesProvider")
                return CreateRegistrations(typeof(MobileAnalyticEventCommonPropertiesProvider), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IAnalyticEventCommonPropertiesProvider) });

            // Singleton validator. Contrast it with IPointSizeValidator in GetRegistrations440,
            // which is transient, so validators in this file do not share one lifetime.
            if (name == "Mobile.ViewModels.Settings.QuickTrade.Validation.IQuickTradeTakeProfitViewModelValidator")
                return CreateRegistrations(typeof(QuickTradeTakeProfitViewModelValidator), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IQuickTradeTakeProfitViewModelValidator) });

            // One formatter instance serves every consumer that resolves IUnitFormatter.
            if (name == "Mobile.ViewModels.Instrumentation.Formatting.IUnitFormatter")
                return CreateRegistrations(typeof(UnitFormatter), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IUnitFormatter) });

            // Transient card content. Each blotter card that resolves it owns a separate instance.
            if (name == "Mobile.ViewModels.Apps.Blotter.Items.Target.IBlotterTargetCardContentViewModel")
                return CreateRegistrations(typeof(BlotterTargetCardContentViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IBlotterTargetCardContentViewModel) });

            // Transient and consumer-owned, like the card content above. Each resolve creates a
            // new item view model.
            if (name == "Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.IBrokerNewsAffectedSymbolsItemViewModel")
                return CreateRegistrations(typeof(BrokerNewsAffectedSymbolsItemViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IBrokerNewsAffectedSymbolsItemViewModel) });

            // Reached for every unmatched name, including IRegistrationDataEqualer, which is
            // listed as a service but is not a key here.
            return EmptyArray;
        }

        /// <summary>
        /// Eight keys. Five of them are singletons and three are transient view-model-level types.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations438(Type serviceType)
        {
            // Null for open generic or generic-parameter types, which then match no literal.
            var name = serviceType.FullName;

            // Singleton provider. All consumers share the instance the container owns.
            if (name == "Mobile.Infrastructure.Server.Statistic.IStartingBalanceProvider")
                return CreateRegistrations(typeof(StartingBalanceProvider), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IStartingBalanceProvider) });

            // Singleton requester. Every consumer resolving IPartnerIdRequester gets the same
            // instance.
            if (name == "Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.IPartnerIdRequester")
                return CreateRegistrations(typeof(PartnerIdRequester), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IPartnerIdRequester) });

            // The factory only forwards its arguments to the service constructor, so one shared
            // instance suffices. The services it returns are not covered by this registration and
            // belong to whoever calls Execute.
            if (name == "Mobile.AlgoModel.Indicators.ISynchronizeIndicatorParameterValuesUIThreadServiceFactory")
                return CreateRegistrations(typeof(SynchronizeIndicatorParameterValuesUIThreadServiceFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(ISynchronizeIndicatorParameterValuesUIThreadServiceFactory) });

            // Shared translator instance owned by the container.
            if (name == "Mobile.Infrastructure.Chart.IChartMetadataTranslator")
                return CreateRegistrations(typeof(ChartMetadataTranslator), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IChartMetadataTranslator) });

            // Only the factory is registered here, as a singleton. What it builds is not governed
            // by this entry.
            if (name == "Mobile.ViewModels.Symbols.ISymbolFuturesSettingsViewModelFactory")
                return CreateRegistrations(typeof(SymbolFuturesSettingsViewModelFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(ISymbolFuturesSettingsViewModelFactory) });

            // Transient. Each resolve gives the consumer a new document view model to own.
            if (name == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileSingleDocumentViewModel")
                return CreateRegistrations(typeof(KycProfileSingleDocumentViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IKycProfileSingleDocumentViewModel) });

            // Transient wrapper, so two consumers never share one ChartSymbolWrapper through this
            // registration.
            if (name == "Mobile.ViewModels.Chart.Symbol.IChartSymbolWrapper")
                return CreateRegistrations(typeof(ChartSymbolWrapper), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IChartSymbolWrapper) });

            // Transient value source. Each consumer reads its own instance, unlike the shared
            // value source registered in GetRegistrations434.
            if (name == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.INextNewsItemIndexValueSource")
                return CreateRegistrations(typeof(NextNewsItemIndexValueSource), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(INextNewsItemIndexValueSource) });

            // Empty result for any name outside these eight.
            return EmptyArray;
        }

        /// <summary>
        /// Six keys. One is a concrete class with no interface, and one registration is exposed
        /// under two interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations439(Type serviceType)
        {
            // Compared ordinally, so a difference only in letter case does not match.
            var name = serviceType.FullName;

            // Singleton factory shared by all consumers of IRepositoryItemsCollectionFactory.
            if (name == "Mobile.Domain.Repositories.Collections.IRepositoryItemsCollectionFactory")
                return CreateRegistrations(typeof(RepositoryItemsCollectionFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IRepositoryItemsCollectionFactory) });

            // Shared translator owned by the container.
            if (name == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ICryptoExchangeQuestionTranslator")
                return CreateRegistrations(typeof(CryptoExchangeQuestionTranslator), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(ICryptoExchangeQuestionTranslator) });

            // One reader instance is shared by every consumer.
            if (name == "Mobile.Infrastructure.Automate.AlgoFileProcessing.IAlgoFileReader")
                return CreateRegistrations(typeof(AlgoFileReader), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IAlgoFileReader) });

            // One registration lists both the provider and the setter interface; keep them
            // together so both keys lead to this same registration.
            if (name == "Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseDynamicLinksProvider")
                return CreateRegistrations(typeof(FirebaseDynamicLinksProvider), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IFirebaseDynamicLinksProvider), typeof(IFirebaseDynamicLinksSetter) });

            // Registered only under its concrete class, so it cannot be resolved through an
            // interface.
            if (name == "Mobile.ViewModels.Browser.HtmlViewer.HtmlViewerViewModel")
                return CreateRegistrations(typeof(HtmlViewerViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(HtmlViewerViewModel) });

            // Singleton service. Every order screen that resolves it talks to the same instance.
            if (name == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModelDefaultPriceService")
                return CreateRegistrations(typeof(EntryPriceViewModelDefaultPriceService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IEntryPriceViewModelDefaultPriceService) });

            // Falls through here when the name is, for example, IFirebaseDynamicLinksSetter. That
            // type appears in a service list but is not a key in this method.
            return EmptyArray;
        }

        /// <summary>
        /// Seven keys. Two are concrete class names: StandardChartSource, which has no interface in
        /// its list, and SymbolOrdersTabViewModel, which has one.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations440(Type serviceType)
        {
            // The same single read of FullName used by every bucket.
            var name = serviceType.FullName;

            // Singleton manager owned by the container. All consumers share one
            // WatchlistManagerService.
            if (name == "Mobile.Domain.CId.Watchlist.IWatchlistManagerService")
                return CreateRegistrations(typeof(WatchlistManagerService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IWatchlistManagerService) });

            // Concrete-class registration only, transient; each consumer gets and owns its own
            // chart source.
            if (name == "Mobile.Infrastructure.Server.ChartSource.ServerTimeBars.StandardChartSource")
                return CreateRegistrations(typeof(StandardChartSource), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(StandardChartSource) });

            // The implementation's name differs from the interface; lookups must use
            // IBigSymbolPromiseFactory.
            if (name == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolPromiseFactory")
                return CreateRegistrations(typeof(MobileBigSymbolPromiseFactory), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IBigSymbolPromiseFactory) });

            // Transient, so each consumer gets its own validator, unlike the singleton validators
            // registered in GetRegistrations434 and GetRegistrations437.
            if (name == "Mobile.ViewModels.Validation.IPointSizeValidator")
                return CreateRegistrations(typeof(PointSizeValidator), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(IPointSizeValidator) });

            // Singleton navigation service. Every consumer uses the same instance.
            if (name == "Mobile.ViewModels.PickerPage.IPickerNavigationService")
                return CreateRegistrations(typeof(PickerNavigationService), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IPickerNavigationService) });

            // Shared mapper instance owned by the container.
            if (name == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IPositionStatusLocalizationMapper")
                return CreateRegistrations(typeof(PositionStatusLocalizationMapper), InstanceKind.Singleton, Owned.ByContainer, new[] { typeof(IPositionStatusLocalizationMapper) });

            // Keyed by the concrete class name while the list also names
            // ISymbolOrdersTabViewModel. A request by that interface name does not match in this
            // method and gets EmptyArray.
            if (name == "Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel")
                return CreateRegistrations(typeof(SymbolOrdersTabViewModel), InstanceKind.Transient, Owned.ByConsumer, new[] { typeof(ISymbolOrdersTabViewModel), typeof(SymbolOrdersTabViewModel) });

            // None of the seven names matched, so the shared empty array is returned.
            return EmptyArray;
        }
    }
}
