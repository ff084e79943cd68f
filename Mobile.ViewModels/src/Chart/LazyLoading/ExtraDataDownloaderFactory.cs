/*
 * Creates a new ExtraDataDownloader per call from a viewport adapter and a UI-thread chart data
 * source.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(kind: InstanceKind.Singleton, contract: "Chart", contractTypes: typeof(IExtraDataDownloaderFactory))]
    public class ExtraDataDownloaderFactory : IExtraDataDownloaderFactory
    {
        public IExtraDataDownloader Create(IViewPortForExtraDownloaderAdapter viewPortAdapter, IUIThreadChartDataSource uiChartDataSource) =>
            new ExtraDataDownloader(viewPortAdapter, uiChartDataSource);
    }
}
