/*
 * Implements the strategy provider equity data source factory interface, adding no members.
 */
namespace Mobile.Infrastructure.Server.Copy.EquityChart
{
    public class StrategyProviderEquityDataSourceFactory : Mobile.Domain.Copy.Equity.IStrategyProviderEquityDataSourceFactory
    {
    }
}
