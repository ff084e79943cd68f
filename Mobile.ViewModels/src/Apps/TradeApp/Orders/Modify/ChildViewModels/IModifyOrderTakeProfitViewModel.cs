/*
 * Take profit editor for order modification, adding validation, a read-only trigger method with
 * its own change event, and a HasChanges flag with its change event; it must be disposed.
 */
using Mobile.ViewModels.Controls.Base.TakeProfit;
using System;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderTakeProfitViewModel : ISymbolTakeProfitViewModel, Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesProvider, Mobile.ViewModels.Validation.IViewModelWithValidation, IDisposable
    {
        OrderTriggerMethod SelectedTriggerMethod { get; }
        event Action? OrderTriggerMethodChanged;
        bool HasChanges { get; }
        event Action? HasChangesChanged;
    }
}
