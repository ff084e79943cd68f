/*
 * Converts a decimal value at a rate that may not be known yet. CanExchange and the nullable
 * ExchangeRate report whether a rate is available, ChangedEvent notifies listeners, and the
 * exchanger can be disposed.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Symbols.Exchangers.States;
using Mobile.Domain.TestInstrumentation;
using System;

namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    public interface IDeferExchanger : IDisposable
    {
        decimal Exchange(decimal value);
        void Dispose();
        bool CanExchange { get; }
        decimal? ExchangeRate { get; }
        IEvent<IDeferExchangerChangedListener> ChangedEvent { get; }
        string GetTroubleshootingState();
    }
}
