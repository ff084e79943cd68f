/*
 * Returns the last edited levels for a given drawing that has levels.
 */
namespace Mobile.Domain.Drawings.Levels
{
    public interface ILastEditedLevelsProvider
    {
        ILastEditedLevels GetLevels(IDrawingWithLevels drawingWithLevels);
    }
}
