/*
 * Wires lazy chart data loading for one viewport. It wraps the viewport in an adapter, passes that
 * adapter with the data source to a downloader, and keeps both so that Dispose can release them.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(kind: InstanceKind.InstancePerCall, contract: "Chart", contractTypes: typeof(IMobileExtraDataDownloader))]
    public class MobileExtraDataDownloader : IMobileExtraDataDownloader
    {
        private readonly IExtraDataDownloader _extraDataDownloader;
        private readonly IMobileViewPortForExtraDownloaderAdapter _viewPortAdapter;

        public MobileExtraDataDownloader(IViewPort viewPort, IUIThreadChartDataSource uiChartDataSource, IExtraDataDownloaderFactory extraDataDownloaderFactory, IFactory<IViewPort, IMobileViewPortForExtraDownloaderAdapter> viewPortAdapterFactory)
        {
            _viewPortAdapter = viewPortAdapterFactory.Create(viewPort);

            _extraDataDownloader = extraDataDownloaderFactory.Create(_viewPortAdapter, uiChartDataSource);
        }

        public void Dispose()
        {
            // Releases the adapter's viewport subscription first, then the downloader built on
            // that adapter.
            _viewPortAdapter.Dispose();
            _extraDataDownloader.Dispose();
        }
    }
}
