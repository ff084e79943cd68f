/*
 * Turns a tab kind and the shared contexts into one tab view model by delegating to the factory
 * for that kind. Each tab factory takes the same contexts but in its own parameter order. Market
 * passes expiry before stop loss and take profit. Limit and stop pass stop loss, take profit, then
 * expiry. Stop limit puts the stop limit range right after the entry price. The factories are
 * injected once and reused for every Create call.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    [Export(InstanceKind.Singleton, typeof(ICreateOrderTabFactory))]
    public class CreateOrderTabFactory : ICreateOrderTabFactory
    {
        private readonly INewMarketOrderTabViewModelFactory _marketTabFactory;
        private readonly INewLimitPendingOrderTabViewModelFactory _limitTabFactory;
        private readonly INewStopPendingOrderTabViewModelFactory _stopTabFactory;
        private readonly INewStopLimitPendingOrderTabViewModelFactory _stopLimitTabFactory;

        public CreateOrderTabFactory(
            INewMarketOrderTabViewModelFactory marketTabFactory,
            INewLimitPendingOrderTabViewModelFactory limitTabFactory,
            INewStopPendingOrderTabViewModelFactory stopTabFactory,
            INewStopLimitPendingOrderTabViewModelFactory stopLimitTabFactory)
        {
            _marketTabFactory = marketTabFactory;
            _limitTabFactory = limitTabFactory;
            _stopTabFactory = stopTabFactory;
            _stopLimitTabFactory = stopLimitTabFactory;
        }

        /// <summary>
        /// Every branch passes the same context instances, so all tabs built from one
        /// CreateOrderContexts read and write shared values.
        /// </summary>
        public INewOrderTabViewModel Create(CreateOrderTabKind tabKind, CreateOrderContexts c)
        {
            switch (tabKind)
            {
                case CreateOrderTabKind.Market:
                    // Any change to a tab factory's signature must be mirrored here, in that
                    // factory's own order.
                    return _marketTabFactory.Create(c.TradeSideContext, c.SymbolContext, c.SizeContext, c.CommentContext, c.EntryPriceContext,
                        c.OrderExpiryContext, c.StopLossContext, c.TakeProfitContext, c.StopLimitRangeContext, c.IsSignalLink,
                        c.AfterPlaceOrderNavigationActionContext);
                case CreateOrderTabKind.Limit:
                    return _limitTabFactory.Create(c.TradeSideContext, c.SymbolContext, c.SizeContext, c.CommentContext, c.EntryPriceContext,
                        c.StopLossContext, c.TakeProfitContext, c.OrderExpiryContext, c.StopLimitRangeContext, c.IsSignalLink,
                        c.AfterPlaceOrderNavigationActionContext);
                case CreateOrderTabKind.Stop:
                    return _stopTabFactory.Create(c.TradeSideContext, c.SymbolContext, c.SizeContext, c.CommentContext, c.EntryPriceContext,
                        c.StopLossContext, c.TakeProfitContext, c.OrderExpiryContext, c.StopLimitRangeContext, c.IsSignalLink,
                        c.AfterPlaceOrderNavigationActionContext);
                case CreateOrderTabKind.StopLimit:
                    // The stop limit range moves up here, right after the entry price, to match
                    // this factory.
                    return _stopLimitTabFactory.Create(c.TradeSideContext, c.SymbolContext, c.SizeContext, c.CommentContext, c.EntryPriceContext,
                        c.StopLimitRangeContext, c.StopLossContext, c.TakeProfitContext, c.OrderExpiryContext, c.IsSignalLink,
                        c.AfterPlaceOrderNavigationActionContext);
                default:
                    // Any kind without a case, such as a new enum member, fails at tab creation
                    // instead of yielding no tab.
                    throw new ArgumentOutOfRangeException(nameof(tabKind), tabKind, null);
            }
        }
    }
}
