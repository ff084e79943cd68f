/*
 * Cancels a batch of orders and reports through IsBusy, with a change event, whether a
 * cancellation is running.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Trading.Orders
{
    public interface ICancelPendingOrdersService
    {
        event Action IsBusyChanged;
        void Cancel(IEnumerable<IOrder> orders);
        bool IsBusy { get; }
    }
}
