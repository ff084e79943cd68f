/*
 * Writes into each measure's TotalTimePercentage its share of total startup time, walking the
 * whole measure tree depth-first.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(typeof(IStartupMeasuresPostProcessingService))]
    public class StartupMeasuresPostProcessingService : IStartupMeasuresPostProcessingService
    {
        public void Process(IEnumerable<IPerformanceMeasure> rootMeasures, double totalElapsedSeconds)
        {
            foreach (var measure in rootMeasures)
            {
                // Example: 0.5 s of a 2 s total gives 0.5 / 2 * 100 = 25; every level divides by
                // the overall total, not by its parent's time.
                measure.TotalTimePercentage = measure.TotalElapsedSeconds / totalElapsedSeconds * 100;
                if (measure.InnerMeasures.Count > 0)
                    Process(measure.InnerMeasures, totalElapsedSeconds);
            }
        }
    }
}
