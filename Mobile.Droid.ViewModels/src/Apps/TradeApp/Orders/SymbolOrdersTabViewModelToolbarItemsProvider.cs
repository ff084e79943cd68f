/*
 * Orders-tab toolbar provider for a single symbol; it adds no members, and all items come from
 * SymbolTabViewModelToolbarItemsProviderBase.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Orders
{
    public sealed class SymbolOrdersTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolOrdersTabViewModelToolbarItemsProvider
    {
    }
}
