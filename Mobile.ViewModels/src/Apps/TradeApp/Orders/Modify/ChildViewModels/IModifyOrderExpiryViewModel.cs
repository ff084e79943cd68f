/*
 * Pending order expiry editor for modification, adding a HasChanges flag with its change event and
 * requiring disposal.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderExpiryViewModel : IPendingOrderExpiryViewModel, Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesProvider, IDisposable
    {
        bool HasChanges { get; }
        event Action? HasChangesChanged;
    }
}
