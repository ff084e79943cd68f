using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth
{
    /// <summary>
    /// No depth-quotes subscribe request is in the protocol, so the manager never becomes ready and
    /// a subscription asks nothing of the server.
    /// </summary>
    public class MarketDepthSubscriptionManager : ReadyStatusProviderBase, IMarketDepthSubscriptionManager
    {
        public ISubscription Subscribe(long symbolId)
        {
            return new Subscription();
        }

        private sealed class Subscription : ISubscription
        {
            public void Unsubscribe()
            {
            }
        }
    }
}
