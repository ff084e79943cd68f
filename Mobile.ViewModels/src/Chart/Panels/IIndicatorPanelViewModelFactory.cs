/*
 * Creates one indicator panel view model per call. It takes the chart context, one UI-thread
 * indicator group and the main-thread indicator service.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IIndicatorPanelViewModelFactory
    {
        IIndicatorPanelViewModel Create(IChartContext chartContext,
            IUIThreadIndicatorGroup uiThreadIndicatorGroup,
            IMainThreadIndicatorService mainThreadIndicatorService);
    }
}
