/*
 * Test tools screen contract that lists downloadable chart entries in a UI-thread collection and
 * exposes an analytics screen id.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.TestTools.Charts
{
    public interface IDownloadChartsViewModel : IDisposable
    {
        IUIThreadCollection<IDownloadChartItemViewModel> Charts { get; }
        string AnalyticScreenId { get; }
    }
}
