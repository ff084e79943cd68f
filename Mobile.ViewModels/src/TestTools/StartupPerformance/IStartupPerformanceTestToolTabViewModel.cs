/*
 * Startup performance tab that also reports its total elapsed time in seconds.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTestToolTabViewModel : IStartupPerformanceTabViewModel
    {
        double TotalElapsedSeconds { get; }
    }
}
