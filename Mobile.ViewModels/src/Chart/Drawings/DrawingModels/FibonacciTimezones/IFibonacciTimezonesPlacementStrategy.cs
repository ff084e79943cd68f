/*
 * An empty interface that narrows IDrawingPlacementStrategy to Fibonacci time zones and adds no
 * members.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones
{
    public interface IFibonacciTimezonesPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
