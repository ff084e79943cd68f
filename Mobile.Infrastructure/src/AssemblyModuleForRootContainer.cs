/*
 * Registers the root container's services: deep-link prefix extraction, logging and
 * instrumentation, main- and UI-thread dispatchers, timers, task schedulers and factories, push
 * token and push processing, busy async operations, back-stack events, file paths, persistence
 * formatters, independent singletons, device information and exception recognition. Every binding
 * goes through RegisterSingleInstance except ComponentContextResolver, which uses
 * per-lifetime-scope registration. Several types are exposed under more than one interface in one
 * call, and some are registered under their own concrete type.
 */
using Mobile.Connection.Connection.Channel;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Container.Registration.ServiceSource.Dynamic;
using Mobile.Domain;
using Mobile.Domain.Application;
using Mobile.Domain.DeepLinks;
using Mobile.Domain.Instrumentation.Log;
using Core.Tools.Application;
using Core.Tools.Application.Exceptions;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Implementation.Tasks;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Implementation.Threading.Timers.PowerConsuming;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Analytic.Branch;
using Mobile.Infrastructure.Application.Exceptions;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
using Mobile.Infrastructure.Configuration;
using Mobile.Infrastructure.Conversion;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.ExceptionRecognizer;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Threading;
using Xamarin.Essentials;
using Core.BrokerConfiguration;
using Mobile.Domain.Async;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Holds no state; its whole effect is what RegisterServices adds to the builder.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // deep link prefix extractor
            builder.RegisterSingleInstance<DeepLinkPrefixExtractor, IDeepLinkPrefixExtractor>();

            // log
            builder.RegisterSingleInstance<LogServiceProvider, ILogServiceProvider>();

            // instrumentation configuration
            builder.RegisterSingleInstance<InstrumentationConfigurationService, IInstrumentationConfigurationService>();

            // component context resolver
            builder.RegisterInstancePerLifetimeScope<ComponentContextResolver, IComponentContextResolver>();

            // logger creation strategy
            builder.RegisterSingleInstance<MobileDummyLoggerStrategyFactory, IMobileDummyLoggerStrategyFactory>();
            // One call binds SwitchableLoggerCreationStrategy to both
            // ISwitchableLoggerCreationStrategy and ILoggerCreationStrategy, so both interfaces
            // come from the same single-instance registration.
            builder.RegisterSingleInstance<SwitchableLoggerCreationStrategy, ISwitchableLoggerCreationStrategy, ILoggerCreationStrategy>();

            // thread pool configurator
            builder.RegisterSingleInstance<ThreadPoolConfigurator, IThreadPoolConfigurator>();

            // dispatcher
            builder.RegisterSingleInstance<MobileMainThreadDispatcher, IMainThreadDispatcher, IMainThreadDispatcherEvents, IMobileMainThreadDispatcher, IBlockingMainThreadMarshaller>();
            // Mirrors the main-thread dispatcher: one UI dispatcher type is exposed as dispatcher,
            // event source, mobile-specific dispatcher and blocking marshaller.
            builder.RegisterSingleInstance<MobileUIThreadDispatcher, IUIThreadDispatcher, IUIThreadDispatcherEvents, IMobileUIThreadDispatcher, IBlockingUIThreadMarshaller>();

            // power consuming timer factory
            builder
                .RegisterSingleInstance<PowerConsumingMainThreadTimerFactory, IPowerConsumingMainThreadTimerFactory>();

            // timer services
            builder
                .RegisterSingleInstance<SystemTimersFactory, ISystemTimersFactory>();
            // Timers come from two factories here, system timers and timer sessions, alongside the
            // power-consuming main-thread timer factory.
            builder
                .RegisterSingleInstance<TimerSessionFactory, ITimerSessionFactory>();

            // task scheduler
            builder
                .RegisterSingleInstance<MainThreadTaskScheduler, MainThreadTaskScheduler>();

            // AsSelf adds the concrete MainThreadTaskFactory next to IMainThreadTaskFactory, so it
            // resolves by either type; the scheduler above is registered only as itself.
            builder
                .RegisterSingleInstance<MainThreadTaskFactory, IMainThreadTaskFactory>()
                .AsSelf();

            // The UI-thread scheduler and factory have no interface binding and resolve only by
            // their concrete types.
            builder
                .RegisterSingleInstance<UIThreadTaskScheduler, UIThreadTaskScheduler>();

            builder
                .RegisterSingleInstance<UIThreadTaskFactory, UIThreadTaskFactory>();

            // push token refresh event source
            builder
                .RegisterSingleInstance<PushTokenRefreshEventSource, IPushTokenRefreshEventSource>()
                .AsSelf();

            // push service
            builder
                .RegisterSingleInstance<PushProcessingService, IPushProcessingService>();

            // Notification deep link preprocessor
            builder.RegisterSingleInstance<NotificationDeepLinkExtractor, INotificationDeepLinkExtractor>();

            // busy async operation factory
            builder.RegisterSingleInstance<BusyAsyncOperationWithParameterFactory, IBusyAsyncOperationWithParameterFactory>();
            // Busy async operations have two factories, one for operations taking a parameter and
            // one without.
            builder.RegisterSingleInstance<BusyAsyncOperationFactory, IBusyAsyncOperationFactory>();

            // navigation      
            builder.RegisterSingleInstance<UIBackStackMainThreadEventSource, IUIBackStackMainThreadEventSource>();

            // file management
            builder.RegisterSingleInstance<AppDataDirectoryProvider, IAppDataDirectoryProvider>();
            builder.RegisterSingleInstance<ApplicationSettingsFolderPathService, IApplicationSettingsFolderPathService>();

            // persistence
            builder.RegisterSingleInstance<BinaryPersistenceFormatter, IBinaryPersistenceFormatter>();
            // Binary and JSON persistence formatters are bound separately, so a consumer picks its
            // format by the interface it depends on.
            builder.RegisterSingleInstance<JsonPersistenceFormatter, IJsonPersistenceFormatter>();

            // independent singletons
            builder.
                RegisterSingleInstance<IndependentSingletonsCollectionFactory, IIndependentSingletonsCollectionFactory>();
            builder
                .RegisterSingleInstance<HashCodeCalculator, IHashCodeCalculator>();
            builder
                .RegisterSingleInstance<ExceptionSerializer, IExceptionSerializer>();
            // Completes the independent-singletons group of collection factory, hash-code
            // calculator, exception serializer and initializer, each a separate single instance.
            builder
                .RegisterSingleInstance<IndependentSingletonsInitializer, IIndependentSingletonsInitializer>();

            // services 
            builder.RegisterSingleInstance<DeviceInfoService, IDeviceInfoService>();
            builder.RegisterSingleInstance<UserMachineIdProvider, IUserMachineIdProvider>();
            builder.RegisterSingleInstance<OperationSystemInfoProvider, IOperationSystemInfoProvider>();

            // exception recognizer
            builder.RegisterSingleInstance<ExceptionRecognizer, IExceptionRecognizer>();
        }
    }
}
