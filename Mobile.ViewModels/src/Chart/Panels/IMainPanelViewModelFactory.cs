/*
 * Builds the main panel view model from a chart context and the main-thread indicator service.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IMainPanelViewModelFactory
    {
        IMainPanelViewModel Create(IChartContext chartContext, IMainThreadIndicatorService mainThreadIndicatorService);
    }
}
