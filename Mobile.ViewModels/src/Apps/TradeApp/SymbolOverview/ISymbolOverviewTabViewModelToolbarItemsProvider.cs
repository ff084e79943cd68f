/*
 * Marker that narrows the tab toolbar items provider to the symbol overview.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
