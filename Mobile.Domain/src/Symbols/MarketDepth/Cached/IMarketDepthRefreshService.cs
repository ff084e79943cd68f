/*
 * Refreshes one symbol's market depth on request, completing a promise with plain success or
 * failure, and reports its readiness.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Quotes;
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthRefreshService : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel);
    }
}
