using System;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureDetailsViewModel : IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
