/*
 * Builds a UI-thread price line view model for a given price value source and panel context. The
 * factory is registered per dependency and keeps no state of its own.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadPriceLineViewModelFactory))]
    public class UIThreadPriceLineViewModelFactory : IUIThreadPriceLineViewModelFactory
    {
        public IUIThreadPriceLineViewModel Create(IValueSource<double?> priceValueSource, IPanelContext panelContext)
        {
            return new UIThreadPriceLineViewModel(priceValueSource, panelContext);
        }
    }
}
