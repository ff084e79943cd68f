/*
 * A Fibonacci fan between two points, with separate price and time level arrays, opacity, a prices
 * flag and rotation. It has its own LevelsUpdated, which passes the fan, rather than the one in
 * IDrawingWithLevels.
 */
using Mobile.Domain.Drawings.Levels;
using System;

namespace Mobile.Domain.Drawings.FibonacciFan
{
    public interface IMainThreadFibonacciFan : IDrawingWithOpacity, IShowPrices, IRotatable
    {
        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        IDrawingLevel[] PriceLevels { get; }

        IDrawingLevel[] TimeLevels { get; }

        event Action<IMainThreadFibonacciFan> LevelsUpdated;
    }
}
