/*
 * A drawing level that keeps no state of its own: every getter reads the memento, and every setter
 * writes it. Each setter returns early when the value is unchanged, so LevelUpdated fires only on
 * real changes.
 */
using Mobile.Domain.Persistence;
using System;
using Core.Tools.System;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// A level backed by its memento: every change is written to the memento and raises LevelUpdated.
    /// </summary>
    public class DrawingLevel : IDrawingLevel
    {
        private readonly DrawingLevelMemento _memento;

        /// <summary>
        /// The memento is not checked for null, and every property access dereferences it.
        /// </summary>
        public DrawingLevel(DrawingLevelMemento memento)
        {
            _memento = memento;
        }

        public bool IsDisplayed
        {
            get { return _memento.IsDisplayed; }
            set { if (_memento.IsDisplayed == value) return; _memento.IsDisplayed = value; RaiseLevelUpdated(); }
        }

        public double Percentage
        {
            get { return _memento.Percentage; }
            // double.Equals treats NaN as equal to NaN, so setting NaN twice raises LevelUpdated
            // only once, unlike the == comparisons used by the other properties.
            set { if (_memento.Percentage.Equals(value)) return; _memento.Percentage = value; RaiseLevelUpdated(); }
        }

        public int LineDash
        {
            get { return _memento.LineDash; }
            set { if (_memento.LineDash == value) return; _memento.LineDash = value; RaiseLevelUpdated(); }
        }

        public int LineWidth
        {
            get { return _memento.LineWidth; }
            set { if (_memento.LineWidth == value) return; _memento.LineWidth = value; RaiseLevelUpdated(); }
        }

        public Argb Argb
        {
            get { return _memento.Color.ToArgb(); }
            // The current color is converted to Argb for the comparison. On each real change, a
            // new ColorMemento replaces the memento's Color object.
            set { if (Argb.Equals(value)) return; _memento.Color = value.ToColorMemento(); RaiseLevelUpdated(); }
        }

        public event Action<IDrawingLevel> LevelUpdated;

        private void RaiseLevelUpdated()
        {
            LevelUpdated?.Invoke(this);
        }
    }
}
