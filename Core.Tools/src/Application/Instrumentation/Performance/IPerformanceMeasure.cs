using System.Collections.Generic;

namespace Core.Tools.Application.Instrumentation.Performance
{
    public interface IPerformanceMeasure
    {
        string Name { get; }
        PerformanceEventKind Kind { get; }
        PerformanceEventLevel OwnLevel { get; }

        /// <summary>
        /// The highest level of this measure and all measures nested in it.
        /// </summary>
        PerformanceEventLevel LevelWithChildren { get; }

        /// <summary>
        /// Until the measure is stopped, the time elapsed so far.
        /// </summary>
        double TotalElapsedSeconds { get; }

        /// <summary>
        /// Share of the whole measured time in percent; null until someone computes it.
        /// </summary>
        double? TotalTimePercentage { get; set; }

        bool IsActive { get; }
        IReadOnlyList<IPerformanceMeasure> InnerMeasures { get; }
        IPerformanceMeasure Parent { get; }
        IRootPerformanceMeasure RootMeasure { get; }
    }
}
