/*
 * Creates a new CrosshairPriceValueSource on each call. The caller must dispose it to drop its
 * subscription to the crosshair model's Updated event.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Transient, typeof(ICrosshairPriceValueSourceFactory))]
    public class CrosshairPriceValueSourceFactory : ICrosshairPriceValueSourceFactory
    {
        public IDisposableValueSource<double?> Create(ICrosshairModel crosshairModel, IPanelContext panelContext)
        {
            return new CrosshairPriceValueSource(crosshairModel, panelContext);
        }
    }
}
