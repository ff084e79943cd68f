/*
 * Subscribes to a symbol's market depth by id, returning a subscription object, and reports its
 * readiness.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthSubscriptionManager : IReadyStatusProvider
    {
        ISubscription Subscribe(long symbolId);
    }
}
