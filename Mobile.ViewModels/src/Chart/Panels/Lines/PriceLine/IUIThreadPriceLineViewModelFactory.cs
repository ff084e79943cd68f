/*
 * Creates a price line view model fed by a nullable-double value source within one panel context.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
    public interface IUIThreadPriceLineViewModelFactory
    {
        IUIThreadPriceLineViewModel Create(IValueSource<double?> priceValueSource, IPanelContext panelContext);
    }
}
