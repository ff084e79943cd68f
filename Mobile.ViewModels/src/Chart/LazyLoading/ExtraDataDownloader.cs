/*
 * Loads older chart history when the viewport reaches its first index. The constructor subscribes
 * to start-index changes, each change decides whether to load, and Dispose unsubscribes.
 */
namespace Mobile.ViewModels.Chart.LazyLoading
{
	public class ExtraDataDownloader : IExtraDataDownloader
	{
		private readonly IUIThreadChartDataSource _uiChartDataSource;
		private readonly IViewPortForExtraDownloaderAdapter _viewPort;

		public ExtraDataDownloader(IViewPortForExtraDownloaderAdapter viewPort, IUIThreadChartDataSource uiChartDataSource)
		{
			_viewPort = viewPort;
			_uiChartDataSource = uiChartDataSource;

			_viewPort.StartIndexChanged += OnStartIndexChanged;
		}

		private void OnStartIndexChanged()
		{
			// A load starts only when StartIndex is zero or less and the source still has history;
			// StartIndex 3 returns early.
			bool shouldLoadMoreData = !(_viewPort.StartIndex > 0) && _uiChartDataSource.HasMoreHistory;
			if (!shouldLoadMoreData)
			{
				return;
			}

			_uiChartDataSource.LoadHistoryAsync();
		}

		public void Dispose()
		{
			_viewPort.StartIndexChanged -= OnStartIndexChanged;
		}
	}
}
