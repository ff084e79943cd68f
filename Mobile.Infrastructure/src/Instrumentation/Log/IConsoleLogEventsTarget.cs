using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// A log target that writes the events to the platform console; test tools add it on demand.
    /// </summary>
    public interface IConsoleLogEventsTarget : ILogEventsTarget
    {
    }
}
