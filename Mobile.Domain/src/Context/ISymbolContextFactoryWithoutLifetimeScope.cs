/*
 * Creates symbol contexts in two ways: directly for a known symbol, or asynchronously for some
 * symbol given a desired symbol name. The asynchronous path takes a public cancellation token, so
 * callers can abandon the lookup.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Watchlist;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Context
{
    public interface ISymbolContextFactoryWithoutLifetimeScope
    {
        ISymbolContext CreateForSymbol(ISymbol symbolModel);
        Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken publicCancellationToken);
    }
}
