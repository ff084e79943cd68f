using System;

namespace Mobile.Domain.Instrumentation.Log
{
    public class RenderedLogEvent
    {
        public RenderedLogEvent(string formattedMessage, ILogEvent logEvent)
        {
            FormattedMessage = formattedMessage;
            LogEvent = logEvent;
        }

        public string FormattedMessage { get; }

        public ILogEvent LogEvent { get; }

        /// <summary>Short text for reports: the event's message, or the full rendered line when it has none.</summary>
        public string Description => string.IsNullOrEmpty(LogEvent.Message) ? FormattedMessage : LogEvent.Message;
    }
}
