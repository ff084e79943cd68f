/*
 * One log record holding the message, thread id and name, logger name, optional exception, level,
 * timestamp and milliseconds since start.
 */
using System;

namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogEvent
    {
        string Message { get; }

        int ThreadId { get; }

        string ThreadName { get; }

        long MillisecondsFromStart { get; }

        string LoggerName { get; }

        Exception Exception { get; }

        LogLevel Level { get; }

        DateTime Timestamp { get; }
    }
}
