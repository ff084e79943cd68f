/*
 * A Fibonacci retracement between two points, with levels, opacity, a show-prices flag and
 * rotation.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public interface IMainThreadFibonacciRetracement : IDrawingWithLevels, IDrawingWithOpacity, IShowPrices, IRotatable
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}
