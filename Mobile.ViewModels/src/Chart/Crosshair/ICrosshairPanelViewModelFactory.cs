/*
 * Pairs a crosshair model with a panel context to produce one disposable crosshair panel view
 * model.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public interface ICrosshairPanelViewModelFactory
    {
        ICrosshairPanelViewModel Create(
            ICrosshairModel crosshairModel,
            IPanelContext panelContext);
    }
}
