/*
 * Adds no members to INewOrderTabViewModel; only the type differs.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewMarketOrderTabViewModelBase : INewOrderTabViewModel
    {
    }
}
