/*
 * A class with no members that implements IPositionRecalculationAggregationTimeProvider.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    public class PositionRecalculationAggregationTimeProvider : IPositionRecalculationAggregationTimeProvider
    {
    }
}
