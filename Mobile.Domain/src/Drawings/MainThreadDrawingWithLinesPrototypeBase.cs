/*
 * Prototype counterpart of the line-style base, holding dash, width and color in auto-properties
 * instead of JSON. The constructor assigns them directly, so no SettingsChanged is raised during
 * construction. Unlike the JSON version, Argb stores the full value, alpha included, and has no
 * default width. The public setters assign and then always raise SettingsChanged.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingWithLinesPrototypeBase : MainThreadDrawingPrototypeBase, IMainThreadDrawingWithLines
    {
        #region Constructors

        protected MainThreadDrawingWithLinesPrototypeBase(string symbolName, string instanceId, MagnetType magnetType,
            Argb argb, int lineWidth, int lineDash)
            : base(symbolName, instanceId, magnetType)
        {
            LineWidth = lineWidth;
            LineDash = lineDash;
            Argb = argb;
        }

        #endregion

        public int LineDash { get; protected set; }

        public int LineWidth { get; protected set; }

        public Argb Argb { get; protected set; }

        /// <summary>
        /// Raises SettingsChanged even if the new color equals the current one.
        /// </summary>
        public virtual void SetArgbIncludingLevels(Argb argb)
        {
            Argb = argb;

            RaiseSettingsChanged();
        }

        public virtual void SetLineDashIncludingLevels(int lineDash)
        {
            LineDash = lineDash;

            RaiseSettingsChanged();
        }

        public virtual void SetLineWidthIncludingLevels(int lineWidth)
        {
            LineWidth = lineWidth;

            RaiseSettingsChanged();
        }
    }
}
