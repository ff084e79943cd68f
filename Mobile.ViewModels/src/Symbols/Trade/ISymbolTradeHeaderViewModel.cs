/*
 * Disposable header with explicit Activate and Deactivate calls.
 */
using System;

namespace Mobile.ViewModels.Symbols.Trade
{

    public interface ISymbolTradeHeaderViewModel : IDisposable
    {
        void Activate();
        void Deactivate();
    }
}
