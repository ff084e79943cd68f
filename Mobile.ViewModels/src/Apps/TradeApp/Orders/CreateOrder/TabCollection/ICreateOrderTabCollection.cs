using System;
using System.Collections.Generic;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    /// <summary>
    /// The tabs of the order form and the contexts they share; built anew for each opening of the
    /// form, releasing what the previous opening built.
    /// </summary>
    public interface ICreateOrderTabCollection : IDisposable
    {
        IReadOnlyList<INewOrderTabViewModel> Tabs { get; }
        CreateOrderContexts Contexts { get; }
        void SetUp(ISymbolContext symbolContext, CreateOrderViewModelParameters parameters, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext);
        void Clear();
    }
}
