/*
 * Marker contract for the main orders tab, adding nothing to IOrdersTabViewModel.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IMainOrdersTabViewModel : IOrdersTabViewModel
    {
    }
}
