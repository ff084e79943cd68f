/*
 * Gives the arc placement strategy its own resolvable type; it adds no members.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc
{
    public interface IFibonacciArcPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
