/*
 * Creates a view port controller for a chart context from the concrete ViewPort and the panel view
 * model it works with.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IViewPortControllerFactory
    {
        IViewPortController Create(IChartContext chartContext, ViewPort viewPort, IPanelViewModel panelViewModel);
    }
}
