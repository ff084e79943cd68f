/*
 * Creates an ROI data source for one period.
 */
namespace Mobile.Domain.Copy.Roi
{
    public interface IRoiDataSourceFactory
    {
        IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod);
    }
}
