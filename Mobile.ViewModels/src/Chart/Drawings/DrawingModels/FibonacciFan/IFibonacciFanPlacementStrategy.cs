/*
 * Marker interface tying Fibonacci fan placement to the general drawing placement contract.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
    public interface IFibonacciFanPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
