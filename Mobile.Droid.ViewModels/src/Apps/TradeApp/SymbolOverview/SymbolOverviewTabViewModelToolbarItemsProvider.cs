/*
 * Supplies the symbol overview tab's toolbar: whatever SymbolTabViewModelToolbarItemsProviderBase
 * provides, plus a symbol share item.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.SymbolOverview
{
    public sealed class SymbolOverviewTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolOverviewTabViewModelToolbarItemsProvider
    {
        public SymbolOverviewTabViewModelToolbarItemsProvider(IFactory<ISymbolShareToolbarItemViewModel> symbolShareToolbarItemViewModelFactory)
        {
            // The implicit base constructor has already run, so the share item is appended after
            // the base's items in the shared list.
            ToolbarItemViewModelCollection.Add(symbolShareToolbarItemViewModelFactory.Create());
        }
    }
}
