using System;
using System.Linq;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// Keeps the levels the user edited last in a persisted level-collection memento, so new drawings
    /// of the same kind start with them.
    /// </summary>
    public abstract class LastEditedLevelsBase<TMemento> : ILastEditedLevels where TMemento : ILevelCollectionMemento
    {
        private readonly Lazy<TMemento> _memento;

        protected LastEditedLevelsBase(Lazy<TMemento> memento)
        {
            _memento = memento;
        }

        public IDrawingLevel[] Levels => _memento.Value.Levels.Select(level => (IDrawingLevel)new DrawingLevel(level)).ToArray();

        public void SetLevels(IDrawingLevel[] levels)
        {
            _memento.Value.Levels = levels.Select(DrawingLevelMemento.From).ToArray();
        }
    }
}
