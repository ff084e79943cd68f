/*
 * Holds two IDrawingLevel implementations and a helper that groups levels. JsonDrawingLevel works
 * over a level's JSON entry and fills in defaults for missing values. DrawingLevelPrototype holds
 * a detached copy of another level. DrawingLevelsSet turns every update of the levels in its array
 * into one callback to its owner, and pauses while a change is applied to all of them.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// A level of a drawing read from and written to its JSON; every change raises LevelUpdated.
    /// </summary>
    public class JsonDrawingLevel : IDrawingLevel
    {
        private readonly DrawingLevelJson _json;

        public JsonDrawingLevel(DrawingLevelJson json)
        {
            _json = json;
        }

        public bool IsDisplayed
        {
            get => _json.Active;
            set { if (_json.Active == value) return; _json.Active = value; RaiseLevelUpdated(); }
        }

        public double Percentage
        {
            // A missing Value reads as 0. The setter converts double to decimal, which throws
            // OverflowException for NaN, infinity or values outside decimal's range.
            get => (double)_json.Value.GetValueOrDefault();
            // When Value is null, setting 0 still writes 0 and raises LevelUpdated, because null
            // never equals 0m, even though the getter already returned 0.
            set { var newValue = (decimal)value; if (_json.Value == newValue) return; _json.Value = newValue; RaiseLevelUpdated(); }
        }

        public int LineDash
        {
            get => (int)_json.Stroke;
            // Any int is cast to StrokeType without a range check.
            set { if ((int)_json.Stroke == value) return; _json.Stroke = (StrokeType)value; RaiseLevelUpdated(); }
        }

        public int LineWidth
        {
            // A missing Width reads as 1. As with Value, setting 1 over a null Width writes 1 and
            // raises LevelUpdated.
            get => _json.Width.GetValueOrDefault(1);
            set { if (_json.Width == value) return; _json.Width = value; RaiseLevelUpdated(); }
        }

        public Argb Argb
        {
            // A missing Color reads as Argb.From(255, 255, 255, 255). Setting that same color over
            // a null Color still writes it and raises LevelUpdated.
            get => _json.Color ?? Argb.From(255, 255, 255, 255);
            set { if (_json.Color == value) return; _json.Color = value; RaiseLevelUpdated(); }
        }

        public event Action<IDrawingLevel> LevelUpdated;

        private void RaiseLevelUpdated()
        {
            LevelUpdated?.Invoke(this);
        }
    }

    /// <summary>
    /// A level of a drawing being placed: a copy of a last-edited level, kept in memory.
    /// </summary>
    public class DrawingLevelPrototype : IDrawingLevel
    {
        private bool _isDisplayed;
        private double _percentage;
        private int _lineDash;
        private int _lineWidth;
        private Argb _argb;

        /// <summary>
        /// All five values are copied once. The prototype does not listen to the source level, so
        /// later changes to the source are not seen.
        /// </summary>
        public DrawingLevelPrototype(IDrawingLevel level)
        {
            _isDisplayed = level.IsDisplayed;
            _percentage = level.Percentage;
            _lineDash = level.LineDash;
            _lineWidth = level.LineWidth;
            _argb = level.Argb;
        }

        public bool IsDisplayed
        {
            get => _isDisplayed;
            set { if (_isDisplayed == value) return; _isDisplayed = value; RaiseLevelUpdated(); }
        }

        public double Percentage
        {
            get => _percentage;
            set { if (_percentage.Equals(value)) return; _percentage = value; RaiseLevelUpdated(); }
        }

        public int LineDash
        {
            get => _lineDash;
            set { if (_lineDash == value) return; _lineDash = value; RaiseLevelUpdated(); }
        }

        public int LineWidth
        {
            get => _lineWidth;
            set { if (_lineWidth == value) return; _lineWidth = value; RaiseLevelUpdated(); }
        }

        public Argb Argb
        {
            get => _argb;
            set { if (_argb.Equals(value)) return; _argb = value; RaiseLevelUpdated(); }
        }

        public event Action<IDrawingLevel> LevelUpdated;

        private void RaiseLevelUpdated()
        {
            LevelUpdated?.Invoke(this);
        }
    }

    /// <summary>
    /// Applies a style change to a set of levels, telling listeners once instead of once per level.
    /// </summary>
    public sealed class DrawingLevelsSet
    {
        private readonly Action _onLevelsChanged;

        public DrawingLevelsSet(IDrawingLevel[] levels, Action onLevelsChanged)
        {
            Levels = levels;
            _onLevelsChanged = onLevelsChanged;
            // Because subscribing happens in the constructor, a null array throws here. An array
            // that holds the same level twice calls the owner twice for each update.
            Subscribe();
        }

        public IDrawingLevel[] Levels { get; }

        public void ApplyToAll(Action<IDrawingLevel> change)
        {
            // Detaching first means the LevelUpdated events raised by change are not passed on.
            // ApplyToAll never calls the owner itself, so the caller must do that afterwards, as
            // the Fibonacci fan does.
            Unsubscribe();
            foreach (var level in Levels)
                change(level);
            // If change throws, this line is not reached and the levels stay detached.
            Subscribe();
        }

        private void Subscribe()
        {
            foreach (var level in Levels)
                level.LevelUpdated += OnLevelUpdated;
        }

        private void Unsubscribe()
        {
            foreach (var level in Levels)
                level.LevelUpdated -= OnLevelUpdated;
        }

        private void OnLevelUpdated(IDrawingLevel level)
        {
            _onLevelsChanged();
        }
    }
}
