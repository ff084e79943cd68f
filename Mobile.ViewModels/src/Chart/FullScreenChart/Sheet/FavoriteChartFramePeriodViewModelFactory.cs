/*
 * Creates one FavoriteChartFramePeriodViewModel per chart period, joining the period and the chart
 * and period contexts given per call with the command factory and Heikin Ashi check service
 * injected once. Each result subscribes to the given period context, so the caller must dispose
 * it.
 */
#nullable enable
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
	[Export(InstanceKind.Default, typeof(IFavoriteChartFramePeriodViewModelFactory))]
	public sealed class FavoriteChartFramePeriodViewModelFactory : IFavoriteChartFramePeriodViewModelFactory
	{
		private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

		public FavoriteChartFramePeriodViewModelFactory(
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService)
		{
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
			_isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;
		}

		/// <summary>
		/// The period comes first here but second in the view model constructor; the call reorders
		/// the arguments.
		/// </summary>
		public IFavoriteChartFramePeriodViewModel Create(ChartFramePeriod chartFramePeriod,
			IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext)
		{
			return new FavoriteChartFramePeriodViewModel(
				threadSafeChartContext,
				chartFramePeriod,
				_mobileRelayCommandFactory,
				_isChartFramePeriodChangedToHeikinAshiService,
				chartFramePeriodContext);
		}
	}
}
