/*
 * One row of a performance measure list: its own level and its level with children, kind, total
 * elapsed seconds, title, and a command that shows details. Rows are disposable.
 */
using Core.Tools.Application.Instrumentation.Performance;
using System;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureViewModel : IDisposable
    {
        PerformanceEventLevel LevelWithChildren { get; }
        PerformanceEventLevel OwnLevel { get; }
        double TotalElapsedSeconds { get; }
        PerformanceEventKind Kind { get; }
        string Title { get; }
        Core.Binding.Core.IMobileCommand ShowDetailsCommand { get; }
    }
}
