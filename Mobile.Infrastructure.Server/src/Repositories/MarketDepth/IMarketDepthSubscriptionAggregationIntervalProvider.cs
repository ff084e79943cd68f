/*
 * An interface with no members; MarketDepthSubscriptionAggregationIntervalProvider implements it.
 */
namespace Mobile.Infrastructure.Server.Repositories.MarketDepth
{
    public interface IMarketDepthSubscriptionAggregationIntervalProvider
    {
    }
}
