/*
 * Creates CrosshairToolPanelViewModel instances and gives each one the single distance measure
 * service this factory received. Every view model made by one factory instance therefore shares
 * that service and its PriceDistance and DateTimeIndexDistance strings.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Transient, "Chart", typeof(ICrosshairToolPanelViewModelFactory))]
    public class CrosshairToolPanelViewModelFactory : ICrosshairToolPanelViewModelFactory
    {
        private readonly ICrosshairDistanceMeasureService _crosshairDistanceMeasureService;

        public CrosshairToolPanelViewModelFactory(ICrosshairDistanceMeasureService crosshairDistanceMeasureService)
        {
            _crosshairDistanceMeasureService = crosshairDistanceMeasureService;
        }

        public ICrosshairToolPanelViewModel Create(IPanelContext panelContext, ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory, IPriceDistanceFormatter priceDistanceFormatter)
        {
            return new CrosshairToolPanelViewModel(panelContext, crosshairPanelViewModelFactory, _crosshairDistanceMeasureService, priceDistanceFormatter);
        }
    }
}
