/*
 * A drawing with opacity and an array of levels, which announces changes through LevelsUpdated.
 */
using System;

namespace Mobile.Domain.Drawings.Levels
{
    public interface IDrawingWithLevels : IDrawingWithOpacity
    {
        IDrawingLevel[] Levels { get; }

        event Action<IDrawingWithLevels> LevelsUpdated;
    }
}
