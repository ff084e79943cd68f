/*
 * Extends the ROI chart with two axes and two extremum labels. These are created in the
 * constructor and filled at once, then refilled every time the base reports a data update.
 */
using System.Linq;
using Core.Container;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	/// <summary>
	/// ROI chart with axes: on each data update the X axis spans the first to the last point, the Y
	/// axis the rounded lowest to highest value, and the minimum and maximum points get their own
	/// extremum labels.
	/// </summary>
	public class RoiChartWithAxesViewModel : RoiChartViewModel, IRoiChartWithAxesViewModel
	{
		/// <summary>
		/// Passed to the Y axis factory; the axis value goes in at {0} and is followed by a percent
		/// sign.
		/// </summary>
		private const string AxisYFormatText = "{0}%";

		public RoiChartWithAxesViewModel(IRoiDataSourceFactory roiDataSourceFactory, StrategyRoiPeriod strategyRoiPeriod,
			IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory, IFactory<IAxisXViewModel> axisXViewModelFactory,
			IFactory<string, IAxisYViewModel> axisYViewModelFactory)
			: base(roiDataSourceFactory, strategyRoiPeriod, roiExtremumViewModelFactory)
		{
			AxisXViewModel = axisXViewModelFactory.Create();
			AxisYViewModel = axisYViewModelFactory.Create(AxisYFormatText);
			MinimumExtremumViewModel = roiExtremumViewModelFactory.Create();
			MaximumExtremumViewModel = roiExtremumViewModelFactory.Create();

			// Fills the axes from any data already present at construction; later data arrives
			// through OnRoiDataSourceUpdated.
			UpdateAxesAndExtremums();
		}

		public IAxisYViewModel AxisYViewModel { get; }

		public IAxisXViewModel AxisXViewModel { get; }

		public IRoiExtremumViewModel MinimumExtremumViewModel { get; }

		public IRoiExtremumViewModel MaximumExtremumViewModel { get; }

		protected override void OnRoiDataSourceUpdated()
		{
			base.OnRoiDataSourceUpdated();
			// The base handling runs first, then the axes and labels are rebuilt from Rois.
			UpdateAxesAndExtremums();
		}

		private void UpdateAxesAndExtremums()
		{
			var rois = Rois;
			// With no data the axes and labels keep whatever they last held.
			if (rois == null || rois.Count == 0)
				return;

			// Both sorts are stable, so when values tie the earliest point in the list is taken
			// for the minimum and for the maximum. For example, values 5, -3 and 8 give a minimum
			// of -3 and a maximum of 8.
			var minimum = rois.OrderBy(roi => roi.RoiValueInPercent).First();
			var maximum = rois.OrderByDescending(roi => roi.RoiValueInPercent).First();
			var min = minimum.RoiValueInPercent;
			var max = maximum.RoiValueInPercent;

			// The X range uses the times of the first and last items as they stand in the list,
			// not a sorted minimum and maximum.
			AxisXViewModel.MinMax = new MinMax<System.DateTime>(rois[0].Time, rois[rois.Count - 1].Time);
			AxisYViewModel.MinMax = new MinMax(AxisDigitRounding.RoundMinValueByMaxDecimalOrder(min, max),
				AxisDigitRounding.RoundMaxValueByMaxDecimalOrder(min, max));

			MinimumExtremumViewModel.Roi = minimum;
			MinimumExtremumViewModel.Period = StrategyRoiPeriod;
			MaximumExtremumViewModel.Roi = maximum;
			MaximumExtremumViewModel.Period = StrategyRoiPeriod;
		}

		public override void Dispose()
		{
			AxisXViewModel.Dispose();
			AxisYViewModel.Dispose();
			MinimumExtremumViewModel.Dispose();
			MaximumExtremumViewModel.Dispose();
			base.Dispose();
		}
	}
}
