/*
 * Exposes a startup performance report as full text, as measurement lists (critical, container,
 * bootstrapper, UI, hotspot, unfinished) and as total measured time. Initialize is its only setup
 * entry point, and readiness is reported through the inherited IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Instrumentation
{
    public interface IStartupPerformanceLogService : IReadyStatusProvider
    {
        string FullReport { get; }

        IReadOnlyList<IPerformanceMeasure> CriticalEvents { get; }

        IReadOnlyList<IPerformanceMeasure> ContainerEvents { get; }

        IReadOnlyList<IPerformanceMeasure> BootstrapperEvents { get; }

        IReadOnlyList<IPerformanceMeasure> UIEvents { get; }

        IReadOnlyList<IPerformanceMeasure> Hotspots { get; }

        IReadOnlyList<IPerformanceMeasure> UnfinishedMeasures { get; }

        TimeSpan TotalMeasuredTime { get; }

        void Initialize();
    }
}
