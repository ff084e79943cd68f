using System;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Answers the indicator side's quote subscriptions; Tick fires when a subscribed quote changes.
    /// </summary>
    public interface IBigSymbolSubscriptionController : IDisposable
    {
        event Action Tick;
    }
}
