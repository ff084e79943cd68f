/*
 * Keeps a subscription to LevelsUpdated on every drawing with levels in the repository, tracks
 * those drawings in a set, and adds or drops subscriptions as the repository's items change. On
 * each levels update it stores the drawing's levels with the provider. Dispose detaches from the
 * repository first and then from every tracked drawing.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// Watches the drawings of a repository and stores the levels of a drawing whenever the user edits them,
    /// so the next drawing of that kind starts with them.
    /// </summary>
    public sealed class LastEditedLevelsObserver : ILastEditedLevelsObserver
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly ILastEditedLevelsProvider _lastEditedLevelsProvider;
        private readonly HashSet<IDrawingWithLevels> _drawings = new HashSet<IDrawingWithLevels>();

        public LastEditedLevelsObserver(IMainThreadDrawingRepository drawingRepository, ILastEditedLevelsProvider lastEditedLevelsProvider)
        {
            _drawingRepository = drawingRepository;
            _lastEditedLevelsProvider = lastEditedLevelsProvider;
            _drawingRepository.Items.ItemsAdded += OnItemsAdded;
            _drawingRepository.Items.ItemsRemoved += OnItemsRemoved;
            _drawingRepository.Items.Cleared += OnCleared;
            // Drawings already in the repository are picked up once here, after the repository
            // events are attached.
            OnItemsAdded(_drawingRepository.Items.ToArray());
        }

        private void OnItemsAdded(IReadOnlyCollection<IMainThreadDrawing> drawings)
        {
            foreach (var drawing in drawings.OfType<IDrawingWithLevels>())
            {
                // The set prevents a second subscription when a drawing is added again: only
                // drawings for which Add returns true get a handler.
                if (_drawings.Add(drawing))
                    drawing.LevelsUpdated += OnLevelsUpdated;
            }
        }

        private void OnItemsRemoved(IReadOnlyCollection<IMainThreadDrawing> drawings)
        {
            foreach (var drawing in drawings.OfType<IDrawingWithLevels>())
            {
                if (_drawings.Remove(drawing))
                    drawing.LevelsUpdated -= OnLevelsUpdated;
            }
        }

        private void OnCleared()
        {
            foreach (var drawing in _drawings)
                drawing.LevelsUpdated -= OnLevelsUpdated;
            _drawings.Clear();
        }

        private void OnLevelsUpdated(IDrawingWithLevels drawing)
        {
            // When the provider returns null for the drawing, the update is ignored.
            _lastEditedLevelsProvider.GetLevels(drawing)?.SetLevels(drawing.Levels);
        }

        public void Dispose()
        {
            _drawingRepository.Items.ItemsAdded -= OnItemsAdded;
            _drawingRepository.Items.ItemsRemoved -= OnItemsRemoved;
            _drawingRepository.Items.Cleared -= OnCleared;
            // Reusing OnCleared detaches every tracked drawing and empties the set, so a disposed
            // observer keeps no handlers on any drawing.
            OnCleared();
        }
    }
}
