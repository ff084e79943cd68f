/*
 * Adds a HasChanges flag and a HasChangesChanged event to the entry price editor contract.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderEntryPriceViewModel : IEntryPriceViewModel, Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesProvider
    {
        bool HasChanges { get; }

        event Action? HasChangesChanged;
    }
}
