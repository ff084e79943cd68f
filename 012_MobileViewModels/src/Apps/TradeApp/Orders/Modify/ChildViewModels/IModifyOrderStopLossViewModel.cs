using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Base.StopLoss;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderStopLossViewModel : ISymbolStopLossViewModel, ISelectedTriggerMethodProvider, IDisposable
    {
        bool HasChanges { get; }
        event Action? HasChangesChanged;
    }
}
