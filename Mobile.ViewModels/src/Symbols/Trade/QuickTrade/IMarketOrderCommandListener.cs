/*
 * Disposable holder of a settable, nullable market order command.
 */
using Mobile.Domain.Trading;
using System;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface IMarketOrderCommandListener : IDisposable
    {
        IMarketOrderCommand? Command { get; set; }
    }
}
