/*
 * Orders tab for one symbol; like the base tab contract, but disposable.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ISymbolOrdersTabViewModel : IOrdersTabViewModel, IDisposable
    {
    }
}
