/*
 * Creates a disposable source of the crosshair price for one panel; the value is a nullable
 * double, so consumers have to handle no price.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairPriceValueSourceFactory
    {
        IDisposableValueSource<double?> Create(
            ICrosshairModel crosshairModel,
            IPanelContext panelContext);
    }
}
