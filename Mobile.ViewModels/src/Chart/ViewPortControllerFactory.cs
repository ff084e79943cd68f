/*
 * Creates a ViewPortController for a given chart context, viewport and panel. The export registers
 * one shared factory under "Chart", so every controller it builds receives the same injected
 * start-coordinate coerce service.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.Single, "Chart", typeof(IViewPortControllerFactory))]
    public sealed class ViewPortControllerFactory : IViewPortControllerFactory
    {
        private readonly IStartCoordinateCoerceService _startCoordinateCoerceService;

        public ViewPortControllerFactory(
            IStartCoordinateCoerceService startCoordinateCoerceService)
        {
            _startCoordinateCoerceService = startCoordinateCoerceService;
        }

        public IViewPortController Create(
            IChartContext chartContext,
            ViewPort viewPort,
            IPanelViewModel panelViewModel)
        {
            return new ViewPortController(chartContext, viewPort, panelViewModel, _startCoordinateCoerceService);
        }
    }
}
