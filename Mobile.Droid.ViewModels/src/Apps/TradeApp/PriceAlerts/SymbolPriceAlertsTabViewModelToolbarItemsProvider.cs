/*
 * Price-alerts-tab toolbar provider for a single symbol; it has no members, and all items come
 * from SymbolTabViewModelToolbarItemsProviderBase.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts
{
    public sealed class SymbolPriceAlertsTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolPriceAlertsTabViewModelToolbarItemsProvider
    {
    }
}
