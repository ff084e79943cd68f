/*
 * Creates each requested logger as a Logger with the given name, all sharing the one log service
 * and log events factory passed to the constructor.
 */
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class BuiltInLoggerCreationStrategy : ILoggerCreationStrategy
    {
        private readonly ILogEventsFactory _logEventsFactory;
        private readonly ILogService _logService;

        public BuiltInLoggerCreationStrategy([NotNull] ILogService logService, [NotNull] ILogEventsFactory logEventsFactory)
        {
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }

        public ILogger GetLoggerWithName(string name)
        {
            // A new Logger is built on every call, so two requests for the same name return two
            // separate instances.
            return new Logger(name, _logService, _logEventsFactory);
        }
    }
}
