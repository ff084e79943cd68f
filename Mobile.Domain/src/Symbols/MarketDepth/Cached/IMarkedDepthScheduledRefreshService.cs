/*
 * Adds and removes symbols for scheduled market depth refresh, and reports its readiness.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarkedDepthScheduledRefreshService : IReadyStatusProvider
    {
        void AddSymbol(ISymbol symbolModel);
        void RemoveSymbol(ISymbol symbolModel);
    }
}
