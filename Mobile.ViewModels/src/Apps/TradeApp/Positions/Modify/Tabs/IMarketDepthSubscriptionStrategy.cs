/*
 * Declares a disposable strategy that subscribes to market depth for a symbol and can later
 * unsubscribe.
 */
using System;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IMarketDepthSubscriptionStrategy : IDisposable
    {
        void Subscribe(ISymbol symbolModel);
        void Unsubscribe();
    }
}
