/*
 * Declares subscribing to a set of symbols, which returns an ISubscription the caller later ends,
 * and a query for the symbols currently subscribed.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISpotQuoteSubscriptionManager
    {
        ISubscription SubscribeToSymbols(IEnumerable<ISymbol> symbols);

        IList<ISymbol> GetSubscribedSymbols();
    }
}
