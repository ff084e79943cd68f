/*
 * Creates a crosshair controller for one panel from its panel context, the crosshair tool panel
 * view model and the grid area view with its size, plus a centerOnActivated flag fixed at
 * creation.
 */
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface ICrosshairPanelControllerFactory
    {
        ICrosshairPanelController Create(
            bool centerOnActivated,
            IPanelContext panelContext,
            ICrosshairToolPanelViewModel toolPanelViewModel,
            IViewWithSize gridArea);
    }
}
