/*
 * Default price provider for the modify-order entry price editor. It reports the entry price of
 * the order that the context holds at the moment of the call.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public class ModifyOrderEntryPriceViewModelDefaultPriceService : IEntryPriceViewModelDefaultPriceService
    {
        private readonly IContext<IOrder> _originalOrderContext;


        public ModifyOrderEntryPriceViewModelDefaultPriceService(IContext<IOrder> originalOrderContext)
        {
            _originalOrderContext = originalOrderContext;
        }


        /// <summary>
        /// The symbol argument is not consulted, and a null EntryPrice on the order is returned as
        /// null.
        /// </summary>
        public decimal? GetDefaultPrice(ISymbol symbolModel)
        {
            return _originalOrderContext.Value.EntryPrice;
        }
    }
}
