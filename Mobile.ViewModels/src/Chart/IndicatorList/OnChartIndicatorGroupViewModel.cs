/*
 * Shows the on-chart indicator group and lets the user pin or unpin the main chart panel. IsPinned
 * is a calculated field read from the chart options, and it is refreshed whenever the chart
 * context raises OptionsUpdated. The toggle command flips the flag in the options, raises that
 * event, saves the chart, and then shows a pinned or unpinned alert based on the stored flag.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
	using Core.Binding.Core;
	using Core.Container.Attributes;
	using Core.Tools.Extensions;

	using Mobile.AlgoModel.Chart;
	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.LocalizedStrings;
	using Mobile.ViewModels.Base;
	using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
	using Mobile.ViewModels.Commands;
	using Mobile.ViewModels.Instrumentation.Threading;

	[Export(InstanceKind.NonShared, typeof(IOnChartIndicatorGroupViewModel))]
	public class OnChartIndicatorGroupViewModel : ViewModel, IOnChartIndicatorGroupViewModel
	{
		private readonly IChartAlertMessageService _chartAlertMessageService;
		private readonly IChartJsonContext _chartJsonContext;
		private readonly IMainThreadIndicatorGroup _group;

		private readonly ICalculatedField<bool> _isPinned;

		public OnChartIndicatorGroupViewModel(
			IMainThreadIndicatorGroup group,
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IChartAlertMessageService chartAlertMessageService)
		{
			_group = group;
			_chartJsonContext = chartJsonContext;
			_chartAlertMessageService = chartAlertMessageService;
			// A null IsPinned counts as not pinned, because of the comparison with true.
			_isPinned = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsPinned),
				() => _chartJsonContext.MainChartPanel.Mobile.NotNull().IsPinned == true);
			TogglePinCommand = mobileRelayCommandFactory.Create(OnCommandExecute);

			// Unsubscribed in Dispose so that the context stops refreshing this view model.
			_chartJsonContext.OptionsUpdated += _isPinned.Refresh;
		}

		public int SortOrder => int.MinValue;

		public int ParentSortOrder => _group.SortOrder;

		public string Id => _group.Id;

		public bool IsPinned => _isPinned.Value;

		public IMobileCommand TogglePinCommand { get; }

		private void OnCommandExecute()
		{
			var mainChartMobile = _chartJsonContext.MainChartPanel.Mobile.NotNull();

			// Null is treated as false, so the sequence null → true → false → true follows from
			// repeated taps.
			mainChartMobile.IsPinned = !mainChartMobile.IsPinned.GetValueOrDefault();
			// Raising the event first makes IsPinned and any other listeners see the new flag
			// before the chart is saved.
			_chartJsonContext.RaiseOptionsUpdated();
			_chartJsonContext.SaveChart();

			// Reads the flag back after saving, and chooses the alert to match it.
			if (_chartJsonContext.MainChartPanel.Mobile.NotNull().IsPinned == true)
			{
				_chartAlertMessageService.ShowAlert(MobileStrings.MainChartPinnedTooltip, ChartAlertMessageIcon.Pinned);
				return;
			}

			_chartAlertMessageService.ShowAlert(MobileStrings.MainChartUnpinnedTooltip, ChartAlertMessageIcon.Unpinned);
		}

		public void Dispose()
		{
			_chartJsonContext.OptionsUpdated -= _isPinned.Refresh;
		}
	}
}
