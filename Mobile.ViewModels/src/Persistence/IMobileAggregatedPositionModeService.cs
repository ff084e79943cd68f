/*
 * Extends the aggregated position state provider with a setter that turns aggregation mode on or
 * off.
 */
using Mobile.Domain.Trading.Positions.Aggregation;

namespace Mobile.ViewModels.Persistence
{
    public interface IMobileAggregatedPositionModeService : IAggregatedPositionStateProvider
    {
        void SetAggregationMode(bool isAggregatedModeEnabled);
    }
}
