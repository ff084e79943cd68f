using System;
using Mobile.AlgoModel.Messages.SymbolsApi;
using Mobile.Domain.Promises;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Live quotes of one symbol, named when created; Subscribed completes once the symbol is found
    /// and its quotes are subscribed.
    /// </summary>
    public interface IBigSymbolSubscription : IDisposable
    {
        event Action<IBigSymbolSubscription> QuoteChanged;

        string SymbolName { get; }

        IPromise<PromiseResult> Subscribed { get; }

        /// <summary>Null until both sides of the quote have arrived.</summary>
        SymbolQuoteData Quote { get; }
    }
}
