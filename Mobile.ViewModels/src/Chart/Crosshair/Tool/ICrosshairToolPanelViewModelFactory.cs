/*
 * Creates the crosshair tool panel view model for one panel from its context, the crosshair panel
 * factory and a price distance formatter; the result exposes a primary and a measure crosshair
 * panel.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairToolPanelViewModelFactory
    {
        ICrosshairToolPanelViewModel Create(
            IPanelContext panelContext,
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            IPriceDistanceFormatter priceDistanceFormatter);
    }
}
