/*
 * Abstract base that builds a LogService from configuration and injected task infrastructure, then
 * lets a subclass attach its default targets before returning it. Create makes a fresh renderer,
 * console fallback reporter and CriticalEventsReporter for each service, so no renderer buffer is
 * shared between services.
 */
using Mobile.Domain.Application;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Domain.Instrumentation.Log;
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public abstract class LogServiceFactory : ILogServiceFactory
    {
        private readonly LogLevel _defaultLogLevel;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulerProvider;


        /// <summary>
        /// Visible to subclasses, which can read configuration inside AddDefaultTargets.
        /// </summary>
        protected readonly IInstrumentationConfigurationService InstrumentationConfigurationService;

        protected LogServiceFactory(
            IInstrumentationConfigurationService instrumentationConfigurationService,
            ITaskSchedulersProvider taskSchedulerProvider,
            ITaskFactory taskFactory,
            LogLevel defaultLogLevel)
        {
            InstrumentationConfigurationService = instrumentationConfigurationService;
            
            _taskSchedulerProvider = taskSchedulerProvider;
            _taskFactory = taskFactory;
            _defaultLogLevel = defaultLogLevel;
        }

        public ILogService Create(ICBraltarService cBraltarService)
        {
            // MemoryLogMaxMessages sets how many rendered events the service keeps in its tail.
            var logger = new LogService(
                InstrumentationConfigurationService.MemoryLogMaxMessages,
                _defaultLogLevel,
                new NotThreadSafeLogEventRenderer(),
                _taskFactory,
                _taskSchedulerProvider,
                new ConsoleLogExceptionsFallbackFallbackReporter(),
                new CriticalEventsReporter(cBraltarService));

            // Targets are added before the service is returned, so the first events a caller logs
            // already reach them.
            AddDefaultTargets(logger);

            return logger;
        }

        protected abstract void AddDefaultTargets(LogService logService);
    }
}
