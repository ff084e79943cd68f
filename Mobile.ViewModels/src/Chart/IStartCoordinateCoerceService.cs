/*
 * Adjusts a desired X coordinate under a coercion mode using chart context state and returns the
 * coordinate to use.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IStartCoordinateCoerceService
    {
        ChartXCoordinate Coerce(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode, IChartContext chartContext);
    }
}
