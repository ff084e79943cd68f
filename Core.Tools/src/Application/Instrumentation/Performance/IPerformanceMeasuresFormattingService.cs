/*
 * Declares text output for measures: a full report built from a configuration, a total time in
 * seconds and a read-only list of measures, and a backtrace for a single measure.
 */
using System.Collections.Generic;

namespace Core.Tools.Application.Instrumentation.Performance
{
    public interface IPerformanceMeasuresFormattingService
    {
        string BuildFullReportThreadSafe(PerformanceReportConfiguration configuration, double totalTimeInSeconds, IReadOnlyList<IPerformanceMeasure> measures);
        string FormatBacktrace(IPerformanceMeasure performanceMeasure);
    }
}
