using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// The last lot size the user chose for new orders, per symbol and size group.
    /// </summary>
    public interface INewOrdersLotPersistenceService
    {
        decimal? Get(string symbolName, DefaultOrderSizeGroup group);
        void Set(string symbolName, DefaultOrderSizeGroup group, decimal value);
    }
}
