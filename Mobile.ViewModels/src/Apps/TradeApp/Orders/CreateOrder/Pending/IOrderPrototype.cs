/*
 * Order-shaped prototype with setters for entry price and slippage in pips. Stop loss and take
 * profit are each set as an enabled flag plus a value in pips. ShowCloseButton is a settable
 * display flag.
 */
using System;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public interface IOrderPrototype : IOrder, Mobile.Domain.Instrumentation.IDomainObjectWithId, IHasUtcLastUpdateTime, IDisposable
    {
        bool ShowCloseButton { get; set; }

        void SetEntryPrice(EntryPrice value);
        void SetStopLossEnabled(bool enabled);
        void SetStopLossPipsValue(decimal pipsValue);
        void SetTakeProfitEnabled(bool enabled);
        void SetTakeProfitPipsValue(decimal pipsValue);
        void SetSlippageInPips(decimal slippageInPips);
    }
}
