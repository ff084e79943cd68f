/*
 * Classifies log events by type, reports a critical event together with a tail of recent rendered
 * events, and formats that tail as text.
 */
using Mobile.Domain.Instrumentation.IntelligenceLogging;

namespace Mobile.Domain.Instrumentation.Log
{
    public interface ICriticalEventsReporter
    {
        LogEventType GetEventType(ILogEvent logEvent);

        void ReportCriticalEvent(RenderedLogEvent criticalEvent, RenderedLogEvent[] logTail);

        string GetFormattedLogs(RenderedLogEvent[] logTail);
    }
}
