/*
 * Exposes how many renko bars and how many range bars a chart may hold at most.
 */
namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public interface IOriginRestrictions
    {
        int MaxRenkoBarsOnChart { get; }
        int MaxRangeBarsOnChart { get; }
    }
}
