/*
 * The last edited level array, read back or set as a whole.
 */
namespace Mobile.Domain.Drawings.Levels
{
    public interface ILastEditedLevels
    {
        IDrawingLevel[] Levels { get; }

        void SetLevels(IDrawingLevel[] levels);
    }
}
