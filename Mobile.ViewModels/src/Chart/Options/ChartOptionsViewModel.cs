/*
 * Surfaces the ask, bid and grid display options of the chart context as bindable booleans that
 * read the UI-thread values. Each option context's ChangedInUiThread event is mapped to a
 * property-changed notification for the matching property, so bound views re-read the new value.
 * Dispose removes the same three handlers.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartOptionsViewModel))]
	public class ChartOptionsViewModel : ViewModel, IChartOptionsViewModel
	{
		private readonly IChartContext _chartContext;

		public ChartOptionsViewModel(IChartContext chartContext)
		{
			_chartContext = chartContext;

			_chartContext.ThreadSafeChartContext.ChartAskOptionContext.ChangedInUiThread += OnAskOptionChanged;
			_chartContext.ThreadSafeChartContext.ChartBidOptionContext.ChangedInUiThread += OnBidOptionChanged;
			_chartContext.ThreadSafeChartContext.ChartGridOptionContext.ChangedInUiThread += OnGridOptionChanged;
		}

		public bool ShowAsk => _chartContext.ThreadSafeChartContext.ChartAskOptionContext.UiThreadValue;

		public bool ShowBid => _chartContext.ThreadSafeChartContext.ChartBidOptionContext.UiThreadValue;

		public bool ShowGrid => _chartContext.ThreadSafeChartContext.ChartGridOptionContext.UiThreadValue;

		private void OnAskOptionChanged()
		{
			RaisePropertyChanged(nameof(ShowAsk));
		}

		private void OnBidOptionChanged()
		{
			RaisePropertyChanged(nameof(ShowBid));
		}

		private void OnGridOptionChanged()
		{
			RaisePropertyChanged(nameof(ShowGrid));
		}

		/// <summary>
		/// The chart context's events hold references to these handlers, so without this
		/// unsubscription the context would keep this view model alive and keep notifying it.
		/// </summary>
		public void Dispose()
		{
			_chartContext.ThreadSafeChartContext.ChartAskOptionContext.ChangedInUiThread -= OnAskOptionChanged;
			_chartContext.ThreadSafeChartContext.ChartBidOptionContext.ChangedInUiThread -= OnBidOptionChanged;
			_chartContext.ThreadSafeChartContext.ChartGridOptionContext.ChangedInUiThread -= OnGridOptionChanged;
		}
	}
}
