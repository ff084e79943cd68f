/*
 * Builds an entry price default price service from a context that holds the order being modified.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderDefaultEntryPriceServiceFactory
    {
        IEntryPriceViewModelDefaultPriceService Create(IContext<IOrder> orderContext);
    }
}
