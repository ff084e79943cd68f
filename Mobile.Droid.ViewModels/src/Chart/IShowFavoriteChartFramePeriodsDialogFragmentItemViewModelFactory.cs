/*
 * Builds one favorite-period dialog item for a chart frame period, passing along the period
 * context, close-screen service and chart JSON context it is given.
 */
using Mobile.Domain.ChartFrames;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory
    {
        IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel Create(
            ChartFramePeriod chartFramePeriod,
            IChartFramePeriodContext chartFramePeriodContext,
            ICloseScreenService closeScreenService,
            IChartJsonContext chartJsonContext);
    }
}
