/*
 * Builds an ILogEvent from a logger name, level, message and exception.
 */
using System;

namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogEventsFactory
    {
        ILogEvent Create(string loggerName, LogLevel logLevel, string message, Exception exception);
    }
}
