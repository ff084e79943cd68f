/*
 * Marker that narrows the generic tab toolbar items provider to order tabs.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IOrdersTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
