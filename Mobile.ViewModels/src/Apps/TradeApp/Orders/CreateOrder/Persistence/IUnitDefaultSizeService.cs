/*
 * Declares the default size service contract for unit sizes.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface IUnitDefaultSizeService : IDefaultSizeService
    {
    }
}
