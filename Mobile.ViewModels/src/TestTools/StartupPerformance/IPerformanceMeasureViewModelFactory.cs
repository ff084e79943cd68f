/*
 * Wraps one instrumentation performance measure in a row view model for display.
 */
using Core.Tools.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureViewModelFactory
    {
        IPerformanceMeasureViewModel Create(IPerformanceMeasure performanceMeasure);
    }
}
