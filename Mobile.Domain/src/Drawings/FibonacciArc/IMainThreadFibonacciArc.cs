/*
 * A Fibonacci arc between two points, with levels, opacity and rotation.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciArc
{
    public interface IMainThreadFibonacciArc : IDrawingWithLevels, IDrawingWithOpacity, IRotatable
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}
