/*
 * Marker interface tying Fibonacci retracement placement to the general drawing placement
 * contract.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement
{
    public interface IFibonacciRetracementPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
