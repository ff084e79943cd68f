/*
 * Creates per-dependency value sources for a position's stop-loss and take-profit distances, typed
 * as nullable decimals.
 */
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Positions
{
    public interface IPositionValuesFactory
    {
        IValueSourcePerDependency<decimal?> CreateStopLossDistanceValue(IPosition position);

        IValueSourcePerDependency<decimal?> CreateTakeProfitDistanceValue(IPosition position);
    }
}
