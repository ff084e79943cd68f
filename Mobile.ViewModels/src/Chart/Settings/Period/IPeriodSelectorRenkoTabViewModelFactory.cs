/*
 * Builds the Renko tab of the period selector from a close-screen service, the chart frame period
 * context and the chart JSON context.
 */
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorRenkoTabViewModelFactory
    {
        IPeriodSelectorRenkoTabViewModel Create(
            ICloseScreenService closeScreenService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext);
    }
}
