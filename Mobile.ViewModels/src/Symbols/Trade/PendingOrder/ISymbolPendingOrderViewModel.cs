/*
 * Contract for pending-order entry: a size control, a settable trade side and a place-order
 * command. Activate turns it on for one pending order type and Deactivate turns it off.
 */
using Core.Binding.Core;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.SizeControl;
using System;

namespace Mobile.ViewModels.Symbols.Trade.PendingOrder
{
    public interface ISymbolPendingOrderViewModel : IDisposable
    {
        ISizeViewModel SizeViewModel { get; }
        TradeSide TradeSide { get; set; }
        IMobileCommand PlaceOrderCommand { get; }
        void Activate(PendingOrderType pendingOrderType);
        void Deactivate();
    }
}
