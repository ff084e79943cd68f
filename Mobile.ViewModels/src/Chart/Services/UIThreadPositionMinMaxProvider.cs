using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Mirrors the main-thread position range to the UI thread; the last value copied over is the
	/// last known range.
	/// </summary>
	public sealed class UIThreadPositionMinMaxProvider : IUIThreadPositionMinMaxProvider
	{
		private readonly IMainThreadPositionMinMaxValueSource _mainThreadValueSource;
		private readonly IUIThreadValueSource<MinMax?> _uiThreadValueSource;

		public UIThreadPositionMinMaxProvider(long? positionId, bool scaleToFitPosition,
			IMainThreadPositionMinMaxValueSourceFactory mainThreadValueSourceFactory,
			IUIThreadValueSourceFactory uiThreadValueSourceFactory)
		{
			_mainThreadValueSource = mainThreadValueSourceFactory.Create(positionId, scaleToFitPosition);
			_uiThreadValueSource = uiThreadValueSourceFactory.Create(_mainThreadValueSource);
		}

		public MinMax? GetLastKnownMinMax()
		{
			return _uiThreadValueSource.Value;
		}

		public void Dispose()
		{
			_mainThreadValueSource.Dispose();
		}
	}
}
