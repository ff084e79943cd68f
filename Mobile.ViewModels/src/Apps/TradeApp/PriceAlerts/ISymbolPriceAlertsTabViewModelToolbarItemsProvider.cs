/*
 * Marker toolbar items provider for the per-symbol price alerts tab.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface ISymbolPriceAlertsTabViewModelToolbarItemsProvider : IPriceAlertsTabViewModelToolbarItemsProvider
    {
    }
}
