/*
 * Marker interface tying Fibonacci expansion placement to the general drawing placement contract.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
    public interface IFibonacciExpansionPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
