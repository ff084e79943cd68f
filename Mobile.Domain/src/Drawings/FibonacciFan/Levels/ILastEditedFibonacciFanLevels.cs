/*
 * Holds the last edited price and time levels of a fan. SetLevels takes both arrays in one call.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciFan.Levels
{
    public interface ILastEditedFibonacciFanLevels
    {
        IDrawingLevel[] PriceLevels { get; }

        IDrawingLevel[] TimeLevels { get; }

        void SetLevels(IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels);
    }
}
