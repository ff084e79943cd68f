/*
 * Implements the follower equity data source factory interface, adding no members.
 */
namespace Mobile.Infrastructure.Server.Copy.EquityChart
{
    public class FollowerEquityDataSourceFactory : Mobile.Domain.Copy.Equity.IFollowerEquityDataSourceFactory
    {
    }
}
