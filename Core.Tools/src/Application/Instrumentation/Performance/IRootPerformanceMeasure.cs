/*
 * Extends IPerformanceMeasure with the name and numeric id of a thread.
 */
namespace Core.Tools.Application.Instrumentation.Performance
{
    public interface IRootPerformanceMeasure : IPerformanceMeasure
    {
        string ThreadName { get; }
        int ThreadId { get; }
    }
}
