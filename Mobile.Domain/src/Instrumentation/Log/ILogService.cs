/*
 * Accepts log events and holds a settable LogLevel that has a change event. Targets added here can
 * be found by type. The service also exposes Flush, the collected log text and the time spent
 * processing messages.
 */
using System;

namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogService
    {
        LogLevel LogLevel { get; set; }

        void AddEvent(ILogEvent logEvent);

        event Action LogLevelChanged;

        TimeSpan GetTimeSpentOnProcessingLogMessages();

        void AddTarget(ILogEventsTarget logEventsTarget);

        T FindTarget<
            T>()
            where T : class, ILogEventsTarget;

        void Flush();

        string GetLogs();
    }
}
