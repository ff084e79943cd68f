/*
 * Declares subscribing and unsubscribing by arrays of symbol ids, with a Subscribed event that
 * carries ids.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;
using System.Linq;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface IQuoteSubscriptionService
    {
        event Action<long[]> Subscribed;
        void SubscribeTo(long[] newSymbolIds);
        void UnsubscribeFrom(long[] unusedSymbolIds);
    }
}
