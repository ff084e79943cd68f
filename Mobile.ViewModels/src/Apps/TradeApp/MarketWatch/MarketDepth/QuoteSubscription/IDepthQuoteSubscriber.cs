/*
 * Disposable handle for a market depth quote subscription, with no other members.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription
{
    public interface IDepthQuoteSubscriber : IDisposable
    {
    }
}
