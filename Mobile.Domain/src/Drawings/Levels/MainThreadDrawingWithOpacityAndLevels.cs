/*
 * Base for drawings that carry a set of levels next to their own color, dash and width. The
 * constructor wraps each level memento in a DrawingLevel and subscribes to all of them, so an edit
 * to any one level is reported as LevelsUpdated plus a settings change. The three bulk setters
 * apply a value to the drawing and to every level, detaching the handlers while they loop so the
 * change is announced once after the loop.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Levels
{
    public abstract class MainThreadDrawingWithOpacityAndLevels<TMemento> : MainThreadDrawingWithOpacity<TMemento>, IDrawingWithLevels where TMemento : DrawingMementoWithOpacityAndLevels
    {
        protected MainThreadDrawingWithOpacityAndLevels(TMemento memento, string originalDrawingId,
                                                        int maxOpacity) :
            base(memento, originalDrawingId, maxOpacity)
        {
            // Levels is built only here and has no setter, so it keeps one DrawingLevel per level
            // memento present at construction.
            var levels = memento.Levels.Select(levelMemento => new DrawingLevel(levelMemento))
                                .ToArray();
            Levels = levels;

            SubscribeToAllLevels();
        }

        public IDrawingLevel[] Levels { get; }
        public event Action<IDrawingWithLevels> LevelsUpdated;

        public override void SetArgbIncludingLevels(Argb argb)
        {
            Argb = argb;

            // Handlers come off before the loop so that anything a level raises while being
            // changed does not reach OnLevelUpdated; they are put back before the single
            // notification below.
            UnsubscribeFromAllLevels();

            foreach (var level in Levels)
                level.Argb = argb;

            SubscribeToAllLevels();

            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }

        public override void SetLineDashIncludingLevels(int lineDash)
        {
            LineDash = lineDash;

            UnsubscribeFromAllLevels();

            foreach (var level in Levels)
                level.LineDash = lineDash;

            SubscribeToAllLevels();

            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }

        public override void SetLineWidthIncludingLevels(int lineWidth)
        {
            LineWidth = lineWidth;

            UnsubscribeFromAllLevels();

            foreach (var level in Levels)
                level.LineWidth = lineWidth;

            SubscribeToAllLevels();

            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }

        private void SubscribeToAllLevels()
        {
            Levels.ForEach(level => { level.LevelUpdated += OnLevelUpdated; });
        }

        private void UnsubscribeFromAllLevels()
        {
            Levels.ForEach(level => { level.LevelUpdated -= OnLevelUpdated; });
        }

        /// <summary>
        /// The level argument is ignored, so listeners learn only that some level changed, not
        /// which one.
        /// </summary>
        private void OnLevelUpdated(IDrawingLevel obj)
        {
            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }
    }
}
