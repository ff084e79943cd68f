/*
 * A disposable controller that subscribes one or more small symbols at once.
 */
using System;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolSubscriptionController : IDisposable
    {
        void Subscribe(params ISmallSymbol[] symbols);
    }
}
