/*
 * Holds at most one market depth subscription for a symbol, and only in builds where
 * IsElronexBroker is set; in other builds Subscribe does nothing. The manager is Lazy, so it is
 * resolved only on the first Subscribe in such a build.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Elronex
{
    /// <summary>
    /// Each dependent gets its own instance, so subscription state is not shared between screens.
    /// </summary>
    [Export(InstanceKind.InstancePerDependent, typeof(IMarketDepthSubscriptionStrategy))]
    public sealed class ElronexMarketDepthSubscriptionStrategy : IMarketDepthSubscriptionStrategy
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Lazy<IMarketDepthSubscriptionManager> _marketDepthSubscriptionManager;
        private ISubscription _marketDepthSubscription;

        public ElronexMarketDepthSubscriptionStrategy(Lazy<IMarketDepthSubscriptionManager> marketDepthSubscriptionManager,
                                                  IBuildConfiguration buildConfiguration)
        {
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
            _buildConfiguration = buildConfiguration;
        }

        public void Dispose()
        {
            _marketDepthSubscription?.Unsubscribe();
        }

        public void Subscribe(ISymbol symbol)
        {
            if (_buildConfiguration.IsElronexBroker)
            {
                _marketDepthSubscription = _marketDepthSubscriptionManager.Value.Subscribe(symbol.Id);
            }
        }

        public void Unsubscribe()
        {
            _marketDepthSubscription?.Unsubscribe();
            // Clearing the field makes a later Unsubscribe or Dispose do nothing.
            _marketDepthSubscription = null;
        }
    }
}
