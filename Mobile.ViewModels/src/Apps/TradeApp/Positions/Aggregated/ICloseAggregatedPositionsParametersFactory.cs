/*
 * Declares a factory that turns one aggregated position into an array of close-position
 * parameters, given a method name string.
 */
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions.Aggregation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    public interface ICloseAggregatedPositionsParametersFactory
    {
        ClosePositionParameter[] Create(IAggregatedPosition aggregatedPosition, string methodName);
    }
}
