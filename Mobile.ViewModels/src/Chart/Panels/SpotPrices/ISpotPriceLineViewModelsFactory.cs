/*
 * Creates the wrapped price line for one spot price type in one panel; the main panel exposes one
 * such wrapper for bid and one for ask.
 */
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;

namespace Mobile.ViewModels.Chart.Panels.SpotPrices
{
    public interface ISpotPriceLineViewModelsFactory
    {
        ISpotPriceLineViewModelWrapper CreateSpotPriceLineViewModel(
            SpotPriceType spotPriceType,
            IPanelContext panelContext);
    }
}
