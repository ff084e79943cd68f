/*
 * A storable root memento holding an array of level mementos.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings.Levels
{
    public interface ILevelCollectionMemento : IRootMemento, IStorableMemento
    {
        DrawingLevelMemento[] Levels { get; set; }
    }
}
