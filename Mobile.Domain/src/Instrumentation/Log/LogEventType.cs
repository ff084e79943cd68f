/*
 * Log event classes 0–2; CriticalOom and NotCritical are aliases of MemoryCritical and Regular.
 */
namespace Mobile.Domain.Instrumentation.Log
{
    public enum LogEventType
    {
        Regular = 0,

        Critical,

        MemoryCritical,
        CriticalOom = MemoryCritical,
        NotCritical = Regular,
    }
}
