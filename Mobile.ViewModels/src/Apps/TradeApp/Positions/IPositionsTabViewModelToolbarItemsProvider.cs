/*
 * Marker that narrows the generic tab toolbar items provider to position tabs.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
