/*
 * Shared entry price state of a ticket: the price and the trigger method are both settable, and
 * each has its own change event.
 */
using System;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IEntryPriceContext
    {
        event Action ValueChanged;
        event Action OrderTriggerMethodChanged;
        EntryPrice Value { get; set; }
        OrderTriggerMethod? OrderTriggerMethod { get; set; }
    }
}
