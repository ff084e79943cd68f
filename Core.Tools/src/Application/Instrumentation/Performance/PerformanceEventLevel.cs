/*
 * Ranks event levels from Verbose (0) up to Critical (4); Measure overloads default to Info.
 */
namespace Core.Tools.Application.Instrumentation.Performance
{
    public enum PerformanceEventLevel
    {
        Verbose,
        Low,
        Info,
        Important,
        Critical
    }
}
