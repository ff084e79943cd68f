/*
 * A class with no members that implements IMarketDepthSubscriptionAggregationIntervalProvider.
 */
namespace Mobile.Infrastructure.Server.Repositories.MarketDepth
{
    public class MarketDepthSubscriptionAggregationIntervalProvider : IMarketDepthSubscriptionAggregationIntervalProvider
    {
    }
}
