/*
 * Receiver that is handed each rendered log event.
 */
namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogEventsTarget
    {
        void OnLogEvent(RenderedLogEvent newLogEvent);
    }
}
