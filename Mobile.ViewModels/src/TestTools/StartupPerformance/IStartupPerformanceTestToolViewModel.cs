/*
 * Disposable startup performance screen contract exposing its analytics screen id and title.
 */
using System;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTestToolViewModel : IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
