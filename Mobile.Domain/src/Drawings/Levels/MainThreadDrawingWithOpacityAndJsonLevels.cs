using System;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// Base of saved drawings whose levels are kept in their JSON and follow the drawing's colour, dash
    /// and width.
    /// </summary>
    public abstract class MainThreadDrawingWithOpacityAndJsonLevels<TJson, TParametersJson, TPoints> : MainThreadDrawingWithOpacity<TJson, TParametersJson>, IDrawingWithLevels
        where TJson : MultiplePointsDrawingWithLevelsJson<TParametersJson, TPoints>
        where TParametersJson : CommonLineDrawingParametersJson
    {
        private readonly DrawingLevelsSet _levels;

        protected MainThreadDrawingWithOpacityAndJsonLevels(TJson drawingJson, string originalDrawingId, int maxOpacity)
            : base(drawingJson, originalDrawingId, maxOpacity)
        {
            var levels = (drawingJson.Levels ?? new System.Collections.Generic.List<DrawingLevelJson>())
                .Select(json => (IDrawingLevel)new JsonDrawingLevel(json)).ToArray();
            _levels = new DrawingLevelsSet(levels, OnLevelsChanged);
        }

        public IDrawingLevel[] Levels => _levels.Levels;

        public event Action<IDrawingWithLevels> LevelsUpdated;

        public override void SetArgbIncludingLevels(Argb argb)
        {
            Argb = argb;
            _levels.ApplyToAll(level => level.Argb = argb);
            OnLevelsChanged();
        }

        public override void SetLineDashIncludingLevels(int lineDash)
        {
            LineDash = lineDash;
            _levels.ApplyToAll(level => level.LineDash = lineDash);
            OnLevelsChanged();
        }

        public override void SetLineWidthIncludingLevels(int lineWidth)
        {
            LineWidth = lineWidth;
            _levels.ApplyToAll(level => level.LineWidth = lineWidth);
            OnLevelsChanged();
        }

        private void OnLevelsChanged()
        {
            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }
    }

    /// <summary>
    /// Base of drawings with levels that are being placed; the levels are copies of the last edited ones.
    /// </summary>
    public abstract class DrawingWithOpacityAndLevelsPrototypeBase : DrawingWithOpacityPrototypeBase, IDrawingWithLevels
    {
        private readonly DrawingLevelsSet _levels;

        protected DrawingWithOpacityAndLevelsPrototypeBase(string symbolName, string instanceId, Magnet.MagnetType magnetType, Argb argb,
            int opacity, int lineWidth, int lineDash, int maxOpacity, IDrawingLevel[] levels)
            : base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, maxOpacity)
        {
            _levels = new DrawingLevelsSet(levels, OnLevelsChanged);
        }

        public IDrawingLevel[] Levels => _levels.Levels;

        public event Action<IDrawingWithLevels> LevelsUpdated;

        public override void SetArgbIncludingLevels(Argb argb)
        {
            Argb = argb;
            _levels.ApplyToAll(level => level.Argb = argb);
            OnLevelsChanged();
        }

        public override void SetLineDashIncludingLevels(int lineDash)
        {
            LineDash = lineDash;
            _levels.ApplyToAll(level => level.LineDash = lineDash);
            OnLevelsChanged();
        }

        public override void SetLineWidthIncludingLevels(int lineWidth)
        {
            LineWidth = lineWidth;
            _levels.ApplyToAll(level => level.LineWidth = lineWidth);
            OnLevelsChanged();
        }

        private void OnLevelsChanged()
        {
            LevelsUpdated.Raise(this);
            RaiseSettingsChanged();
        }
    }
}
