/*
 * Binds the infrastructure layer's implementations to their service interfaces on an
 * IContainerBuilder in one RegisterServices pass, grouped by area: margin calculation, proto file
 * caches, chunked tick downloading, HTTP, sockets, broker configuration, push creators, deep-link
 * and attribution listeners, in-app event handlers, troubleshooting, ping, persistence and chart
 * JSON complementers. Most bindings go through RegisterSingleInstance, but the tick chunk
 * strategy, zip archiver, Cache<,> and ChunkyRequester<,,,> go through per-dependency
 * registration. Open generic types are bound with typeof, so any closed form of the interface
 * resolves to the matching closed implementation. Several interfaces, among them IPushCreator,
 * ICustomInAppEventHandler and IBranchParametersListener, receive many implementations. The
 * memento registration source is added only inside ForOwnContainerOnly.
 */
using System;
using Mobile.Connection.Chunks;
using Mobile.Connection.Connection.Channel;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Api.Services;
using Mobile.Infrastructure.Chart.Complementers;
using Mobile.Infrastructure.Connection;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers;
using Mobile.Infrastructure.Conversion;
using Mobile.Infrastructure.Http;
using Mobile.Infrastructure.Margin;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using Mobile.Infrastructure.Pushes.Messages.Notifications.Formers;
using Mobile.Infrastructure.Pushes.Troubleshooting;
using Mobile.Infrastructure.Repositories.Caching;
using Mobile.Infrastructure.Server.Chunks;
using Mobile.Infrastructure.Server.Repositories.Caching;
using Mobile.Infrastructure.Server.Ticks;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading;
using Mobile.Infrastructure.Trading.Signals.Bbsp;
using Core.BrokerConfiguration;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Holds no state, so all of its effect lies in what RegisterServices adds to the builder it is
    /// given.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Only adds registrations to the given builder and resolves nothing itself.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // services
            builder
                .RegisterSingleInstance<ExpectedMarginCalculationService, IExpectedMarginCalculationService>();

            // caches
            builder
                .RegisterSingleInstanceGeneric(typeof(ProtoFileStorage<>), Owned.Instance)
                .As(typeof(IProtoFileStorage<>));

            // The reader and writer are bound as separate open generics, each passed
            // Owned.Instance like the proto storage above, so a consumer can depend on just
            // ICacheFileStorageReader<T> or just ICacheFileStorageWriter<T> for a given T.
            builder
                .RegisterSingleInstanceGeneric(typeof(CacheFileStorageReader<>), Owned.Instance)
                .As(typeof(ICacheFileStorageReader<>));

            // Writer counterpart of the reader, using the same single-instance generic call and
            // the same Owned.Instance argument.
            builder
                .RegisterSingleInstanceGeneric(typeof(CacheFileStorageWriter<>), Owned.Instance)
                .As(typeof(ICacheFileStorageWriter<>));

            // strategies
            builder
                .RegisterInstancePerDependency<ChunkyStrategyForTickData, IChunkyStrategy<ProtoTickData, DateTime>>();

            // http
            builder.RegisterSingleInstance<HttpWebRequestFactoryWithDecompression, Http.IHttpWebRequestFactory>();

            // socket
            builder.RegisterSingleInstance<SocketExceptionHandler, ISocketExceptionHandler>();

            // versioning
            builder.RegisterSingleInstance<ProtobufVersionService, IProtobufVersionService>();

            //services
            builder.RegisterInstancePerDependency<ZipArchiverService, IZipArchiverService>();

            // Unlike the file storages, Cache<,> goes through per-dependency registration rather
            // than the single-instance path, and its two type arguments map straight onto
            // ICache<,>.
            builder
                .RegisterInstancePerDependencyGeneric(typeof(Cache<,>))
                .As(typeof(ICache<,>));

            // chunk downloader

            builder.RegisterInstancePerDependencyGeneric(typeof(ChunkyRequester<,,,>)).As(typeof(IChunkyRequester<,,,>));

            // bbsp
            builder.RegisterSingleInstance<BbspTargetRepository, IBbspTargetRepository>();

            // broker configuration
            builder.RegisterSingleInstance<BrokerConfigurationTranslator, Core.BrokerConfiguration.IBrokerConfigurationTranslator>();
            // Broker configuration handling is split over a translator, a
            // deserialize-and-translate service and a plain deserialize service, each bound as a
            // single instance to its own Core.BrokerConfiguration interface.
            builder.RegisterSingleInstance<DeserializeAndTranslateBrokerConfigurationJsonService, Core.BrokerConfiguration.IDeserializeAndTranslateBrokerConfigurationJsonService>();
            builder.RegisterSingleInstance<DeserializeBrokerConfigurationJsonService, Core.BrokerConfiguration.IDeserializeBrokerConfigurationJsonService>();

            // push creators
            builder.RegisterSingleInstance<StopOutPushCreator, IPushCreator>();
            // Every push creator is bound to the same IPushCreator interface, twenty-one in all
            // from StopOutPushCreator to DailyEquityPushCreator, so a new push kind takes one more
            // line of this form.
            builder.RegisterSingleInstance<TakeProfitPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<StopLossPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<PendingOrderFilledPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<MarginCall1PushCreator, IPushCreator>();
            // The three margin-call levels are three separate creator classes, each registered on
            // its own.
            builder.RegisterSingleInstance<MarginCall2PushCreator, IPushCreator>();
            builder.RegisterSingleInstance<MarginCall3PushCreator, IPushCreator>();
            builder.RegisterSingleInstance<PriceAlertPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<NoFirstLoginPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<DepositWithdrawalPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<MixpanelPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<CustomBrokerPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<NewInvitedTraderPushCreator, IPushCreator>();
            // The shared-account and broker account-link creators follow under IPushCreator like
            // the rest.
            builder.RegisterSingleInstance<SharedAccountAccessSharedPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<SharedAccountAccessRejectedPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<SharedAccountAccessRevokedPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<SharedAccountDeletedByBrokerPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<AccountLinkedByBrokerPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<NonwithdrawableBonusDepositWithdrawPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<NewPellaroNoDepositPushCreator, IPushCreator>();
            builder.RegisterSingleInstance<DailyEquityPushCreator, IPushCreator>();

            // deep links parameters listener 
            builder.RegisterSingleInstance<ReferralInstallParametersListener, IBranchParametersListener, Analytic.CustomInAppEvents.IFirebaseDynamicLinkParametersListener>();

            // branch launch url listener
            builder
                .RegisterSingleInstance<Analytic.Branch.BranchLaunchUrlListener, Conversion.IBranchParametersListener, Analytic.Branch.IBranchLaunchUrlListener, Conversion.IBranchErrorListener>();

            // attribution systems campaign data listener
            builder
                .RegisterSingleInstance<Analytic.Monitors.CampaignData.AttributionSystemsCampaignDataListener, Conversion.IBranchParametersListener, Analytic.Monitors.CampaignData.IAttributionSystemsCampaignDataListener>();

            // custom in app event handlers
            builder.RegisterSingleInstance<OrderFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            // Together with the order-filled handler, seven handlers share
            // ICustomInAppEventHandler; five of them cover separate KYC screens, steps or the
            // deposit after KYC.
            builder.RegisterSingleInstance<PellaRoCreatedCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenSubmittedCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenOpenCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenDetailsStepFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<KycScreenQuestionnaireStepFilledCustomInAppEventHandler, ICustomInAppEventHandler>();
            builder.RegisterSingleInstance<DepositAfterKycOpenedCustomInAppEventHandler, ICustomInAppEventHandler>();

            // pushes troubleshooting services
            builder.RegisterSingleInstance<PushSystemTroubleshootingStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>();
            // Troubleshooting state providers come from three namespaces, pushes, container and
            // connection, but all share ITroubleshootingServiceStateProvider, each adding one
            // implementation under it.
            builder.RegisterSingleInstance<Container.Troubleshooting.TradeAppViewModelTroubleshootingStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>();
            builder.RegisterSingleInstance<Connection.Troubleshooting.ThreadsStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>();

            // persistence
            builder.RegisterSingleInstance<Persistence.MementoesIdentityMap, Mobile.Domain.Persistence.IMementoesIdentityMap>();

            // ping
            builder.RegisterSingleInstance<KnownServersListProvider, IKnownServersListProvider>();
            // The ping monitor, the connection-errors ping service and the custom ping service
            // each get their own interface, next to the known-servers list provider.
            builder.RegisterSingleInstance<KnownServersPingMonitor, IKnownServersPingMonitor>();
            builder.RegisterSingleInstance<ConnectionErrorsPingService, IConnectionErrorsPingService>();
            builder.RegisterSingleInstance<CustomPingService, ICustomPingService>();

            // MobileThreadDispatcher
            builder
                .RegisterSingleInstance<MobileThreadDispatcherBackgroundActivityMonitor, MobileThreadDispatcherBackgroundActivityMonitor>();

            // persistance service
            builder.RegisterSingleInstance<Persistence.PhoneShowChartAtTheLeftSidePersistenceService, Persistence.IShowChartAtTheLeftSidePersistenceService>();

            // persistence observers
            builder.ForOwnContainerOnly(containerBuilder =>
            {
                // memento source
                containerBuilder.RegisterSource(new Persistence.MementoRegistrationSource<Domain.Persistence.IPersistenceService>());
            });

            // Chart panels
            builder.RegisterSingleInstance<MainChartPanelComplementer, IChartJsonComplementer>();
            // Four chart JSON complementers share IChartJsonComplementer, covering the main panel,
            // its height, the panel set and drawings.
            builder.RegisterSingleInstance<MainChartPanelHeightComplementer, IChartJsonComplementer>();
            builder.RegisterSingleInstance<ChartPanelsComplementer, IChartJsonComplementer>();
            builder.RegisterSingleInstance<ChartDrawingJsonComplementer, IChartJsonComplementer>();
        }
    }
}
