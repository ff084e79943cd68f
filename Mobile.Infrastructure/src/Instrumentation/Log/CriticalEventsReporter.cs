/*
 * Sorts log events by severity and sends the critical ones through _cBraltarService, together with
 * the text of recent log lines. LogService calls GetEventType for each event it accepts. It passes
 * critical events to ReportCriticalEvent along with a snapshot of its in-memory tail, and uses
 * GetFormattedLogs to turn that tail into text.
 */
using System;
using System.Text;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class CriticalEventsReporter : ICriticalEventsReporter
    {
        public const string ApplicationStateLogIsRemovedWarning = "Application state is removed from miriNex mobile (CTXM-13420)";

        private readonly ICBraltarService _cBraltarService;

        public CriticalEventsReporter(ICBraltarService cBraltarService)
        {
            _cBraltarService = cBraltarService;
        }

        public LogEventType GetEventType(ILogEvent logEvent)
        {
            // Events below Error are never reported. Error and above count as critical, and
            // OutOfMemoryException is split out as CriticalOom; for that type LogService does not
            // drain pending events first.
            if (logEvent.Level < LogLevel.Error)
            {
                return LogEventType.NotCritical;
            }

            if (logEvent.Exception is OutOfMemoryException)
            {
                return LogEventType.CriticalOom;
            }

            return LogEventType.Critical;
        }

        public void ReportCriticalEvent(RenderedLogEvent criticalEvent, RenderedLogEvent[] logTail)
        {
            var formattedLog = new StringBuilder();
            // Each tail entry becomes one line, and an empty tail yields an empty string.
            foreach (var logEvent in logTail)
            {
                formattedLog.AppendLine(logEvent.FormattedMessage);
            }

            var logs = formattedLog.ToString();
            // The overload is picked by whether the event carries an exception. Both overloads get
            // the description, the joined tail and ApplicationStateLogIsRemovedWarning.
            if (criticalEvent.LogEvent.Exception == null)
            {
                _cBraltarService.SendErrorAsync(
                    criticalEvent.Description,
                    logs,
                    ApplicationStateLogIsRemovedWarning);
            }
            else
            {
                _cBraltarService.SendErrorAsync(
                    criticalEvent.LogEvent.Exception,
                    criticalEvent.Description,
                    logs,
                    ApplicationStateLogIsRemovedWarning);
            }
        }

        public string GetFormattedLogs(RenderedLogEvent[] logTail)
        {
            var formattedLog = new StringBuilder();
            foreach (var logEvent in logTail)
            {
                formattedLog.AppendLine(logEvent.FormattedMessage);
            }

            return formattedLog.ToString();
        }
    }
}
