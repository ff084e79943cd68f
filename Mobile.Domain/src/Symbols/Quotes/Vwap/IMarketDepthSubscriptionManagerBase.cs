/*
 * Declares subscribing to a symbol for an ISubscription, plus ready status from
 * IReadyStatusProvider.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IMarketDepthSubscriptionManagerBase : IReadyStatusProvider
    {
        ISubscription Subscribe(ISymbol symbol);
    }
}
