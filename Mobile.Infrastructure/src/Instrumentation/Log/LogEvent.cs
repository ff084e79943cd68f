/*
 * Immutable record of one log event: level, message, thread, timing, logger name and an optional
 * exception, as built by LogEventsFactory.
 */
using System;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public record LogEvent(
        LogLevel Level,
        string Message,
        int ThreadId,
        long MillisecondsFromStart,
        string LoggerName,
        Exception Exception,
        DateTime Timestamp,
        string ThreadName) : ILogEvent;
}
