/*
 * Supplies the entry price default service used when modifying an order. Each Create call wraps
 * the given order context in a new ModifyOrderEntryPriceViewModelDefaultPriceService, so the
 * default price follows whatever order that context holds.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.MemberOnly, typeof(IModifyOrderDefaultEntryPriceServiceFactory))]
    public class ModifyOrderDefaultEntryPriceServiceFactory : IModifyOrderDefaultEntryPriceServiceFactory
    {
        public IEntryPriceViewModelDefaultPriceService Create(IContext<IOrder> orderContext)
        {
            return new ModifyOrderEntryPriceViewModelDefaultPriceService(orderContext);
        }
    }
}
