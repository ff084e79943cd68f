/*
 * Fibonacci time zones between two points, with levels, opacity and rotation.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciTimezones
{
    public interface IMainThreadFibonacciTimezones : IDrawingWithLevels, IDrawingWithOpacity, IRotatable
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}
