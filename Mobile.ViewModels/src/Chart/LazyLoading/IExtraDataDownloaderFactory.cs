/*
 * Declares a factory that creates an extra data downloader from a viewport adapter and a UI-thread
 * chart data source.
 */
using Mobile.ViewModels.Instrumentation;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IExtraDataDownloaderFactory
    {
        IExtraDataDownloader Create(IViewPortForExtraDownloaderAdapter viewPortAdapter, IUIThreadChartDataSource uiChartDataSource);
    }
}
