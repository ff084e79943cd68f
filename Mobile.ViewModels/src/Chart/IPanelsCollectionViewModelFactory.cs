/*
 * Builds the UI-thread panel collection for a chart context, using the main-thread indicator
 * service the caller supplies.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IPanelsCollectionViewModelFactory
    {
        IPanelsCollectionViewModel CreateForUiThread(IChartContext chartContext, IMainThreadIndicatorService mainThreadIndicatorService);
    }
}
