/*
 * A Fibonacci expansion drawn through three points, A, B and C, with levels, opacity and a
 * show-prices flag.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciExpansion
{
    public interface IMainThreadFibonacciExpansion : IDrawingWithLevels, IDrawingWithOpacity, IShowPrices
    {
        IPoint APoint { get; }

        IPoint BPoint { get; }

        IPoint CPoint { get; }
    }
}
