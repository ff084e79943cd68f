/*
 * Builds the period selector's tab collection from the same three inputs that each tab factory
 * takes.
 */
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorTabCollectionFactory
    {
        IPeriodSelectorTabCollection Create(
            ICloseScreenService closeScreenService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext);
    }
}
