/*
 * Marker toolbar items provider for the main orders tab; it adds no members.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IMainOrdersTabViewModelToolbarItemsProvider : IOrdersTabViewModelToolbarItemsProvider
    {
    }
}
