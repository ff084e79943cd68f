/*
 * Stop loss editor for order modification: combines the symbol stop loss editor, trigger method
 * selection, validation and change tracking, and must be disposed. Its HasChanges flag comes with
 * a HasChangesChanged event for listeners.
 */
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Base.StopLoss;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderStopLossViewModel : ISymbolStopLossViewModel, ISelectedTriggerMethodProvider, Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesProvider, Mobile.ViewModels.Validation.IViewModelWithValidation, IDisposable
    {
        bool HasChanges { get; }
        event Action? HasChangesChanged;

        /// <summary>The selected option; ISelectedTriggerMethodProvider gives its value alone.</summary>
        new Mobile.ViewModels.Controls.ListOption.IListOptionViewModelWithValue<Mobile.Domain.Trading.Protection.OrderTriggerMethod> SelectedTriggerMethod { get; set; }
    }
}
