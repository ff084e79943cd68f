/*
 * Disposable trade view model with Activate, Deactivate and a quick trade flag.
 */
using System;

namespace Mobile.ViewModels.Symbols.Trade
{

    public interface ISymbolTradeViewModel : IDisposable
    {
        bool IsQuickTradeEnabled { get; }
        void Activate();
        void Deactivate();
    }
}
