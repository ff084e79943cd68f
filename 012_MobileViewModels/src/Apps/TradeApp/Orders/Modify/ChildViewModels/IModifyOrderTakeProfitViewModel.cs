using Mobile.ViewModels.Controls.Base.TakeProfit;
using System;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderTakeProfitViewModel : ISymbolTakeProfitViewModel, IDisposable
    {
        OrderTriggerMethod SelectedTriggerMethod { get; }
        event Action? OrderTriggerMethodChanged;
        bool HasChanges { get; }
        event Action? HasChangesChanged;
    }
}
