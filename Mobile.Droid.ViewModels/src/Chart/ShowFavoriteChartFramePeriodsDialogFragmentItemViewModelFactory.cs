/*
 * Builds item view models for the favorite period dialog. The command factory and Heikin Ashi
 * change service are injected once and reused. The period, period context, close service and chart
 * JSON context come from each Create call, so every item made for one dialog can share that
 * dialog's context and close service.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.Droid.ViewModels.Chart
{
    public class ShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory : IShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;

        public ShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory, IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;
        }

        /// <summary>
        /// Each call constructs a new item, which stays subscribed to the given context's update
        /// event until it is disposed.
        /// </summary>
        public IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel Create(ChartFramePeriod chartFramePeriod, IChartFramePeriodContext chartFramePeriodContext, ICloseScreenService closeScreenService, IChartJsonContext chartJsonContext)
        {
            return new ShowFavoriteChartFramePeriodDialogFragmentItemViewModel(chartFramePeriod, chartFramePeriodContext, closeScreenService, chartJsonContext, _mobileRelayCommandFactory, _isChartFramePeriodChangedToHeikinAshiService);
        }
    }
}
