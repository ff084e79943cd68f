/*
 * Holds the current minimum log level, lets callers set it, and raises an invalidation event.
 */
using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Instrumentation
{
    public interface IMinimumLogLevelService
    {
        LogLevelEnum MinimumLogLevel { get; }
        event Action MinimumLogLevelInvalidated;

        void SetMinimumLogLevel(LogLevelEnum logLevel);
    }
}
