/*
 * A disposable controller that raises Tick, an event without arguments.
 */
using System;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public interface IBigSymbolsController : IDisposable
    {
        event Action Tick;
    }
}
