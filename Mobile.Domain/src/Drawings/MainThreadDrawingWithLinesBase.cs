/*
 * Adds line style (dash, width, color) and magnet type to JSON-backed drawings, stored in
 * CommonLineDrawingParametersJson. The property setters are protected and raise nothing. The
 * public Set...IncludingLevels methods assign a value and then raise SettingsChanged, which drives
 * the monitor's save. Color keeps RGB apart from alpha: reads report alpha 255, and writes
 * preserve the stored alpha so opacity can be managed separately.
 */
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingWithLinesBase<TJson, TParametersJson> : MainThreadDrawingBase<TJson, TParametersJson>, IMainThreadDrawingWithLines
        where TJson : DrawingBaseJson<TParametersJson>
        where TParametersJson : CommonLineDrawingParametersJson
    {
        protected MainThreadDrawingWithLinesBase(TJson drawingJson, string originalDrawingId)
            : base(drawingJson, originalDrawingId)
        {
        }

        public int LineDash
        {
            // The JSON stores the dash as a StrokeType enum, exposed here as its int value.
            get => (int)Parameters.Stroke;
            protected set => Parameters.Stroke = (StrokeType)value;
        }

        public int LineWidth
        {
            // A missing width reads as 1, matching the provider's default.
            get => Parameters.Width.GetValueOrDefault(1);
            protected set => Parameters.Width = value;
        }

        public Argb Argb
        {
            // For example, a stored color with alpha 128 reads back with alpha 255, and a missing
            // color reads as opaque white.
            get => Parameters.Color?.WithAlpha(255) ?? Argb.From(255, 255, 255, 255);
            protected set
            {
                // The stored alpha is kept. When no color is stored, the alpha of default(Argb) is
                // used.
                var argbWithAlpha = value.WithAlpha(Parameters.Color.GetValueOrDefault().A);
                if (Parameters.Color == argbWithAlpha)
                {
                    return;
                }

                Parameters.Color = argbWithAlpha;
            }
        }

        public override MagnetType MagnetType
        {
            // An unset magnet reads as default(MagnetType).
            get => Parameters.Magnet.GetValueOrDefault();
            set
            {
                Parameters.Magnet = value;
                RaiseSettingsChanged();
            }
        }

        /// <summary>
        /// Virtual so derived drawings can extend it. The base raises SettingsChanged even when the
        /// setter found nothing to change.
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
