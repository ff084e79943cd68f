/*
 * Holds the full set of stroke, fill, text and color-filter settings as one immutable value whose
 * Equals and GetHashCode cover all thirteen properties. A property added here has to join the
 * constructor, Equals and GetHashCode together, or keys that compare equal could hash differently.
 */
using System;
using Core.Tools.System;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// Everything a platform paint is made from; equal keys share one cached paint. A non-zero
    /// TextSize marks a text paint.
    /// </summary>
    public readonly struct PaintKey : IEquatable<PaintKey>
    {
        /// <summary>
        /// Only argb, strokeWidth and fillType are required; the default lineType has a null
        /// pattern and therefore equals LineType.Solid.
        /// </summary>
        public PaintKey(
            Argb argb,
            float strokeWidth,
            FillType fillType,
            LineType lineType = default,
            LineJoin lineJoin = LineJoin.Miter,
            LineCap? cap = null,
            float? strokeMiter = null,
            bool antiAlias = true,
            bool dither = false,
            float textSize = 0,
            bool isBold = false,
            bool isItalic = false,
            ColorFilterSettings colorFilterSettings = default)
        {
            Argb = argb;
            StrokeWidth = strokeWidth;
            FillType = fillType;
            LineType = lineType;
            LineJoin = lineJoin;
            Cap = cap;
            StrokeMiter = strokeMiter;
            AntiAlias = antiAlias;
            Dither = dither;
            TextSize = textSize;
            IsBold = isBold;
            IsItalic = isItalic;
            ColorFilterSettings = colorFilterSettings;
        }

        public Argb Argb { get; }
        public float StrokeWidth { get; }
        public FillType FillType { get; }
        public LineType LineType { get; }
        public LineJoin LineJoin { get; }
        public LineCap? Cap { get; }
        public float? StrokeMiter { get; }
        public bool AntiAlias { get; }
        public bool Dither { get; }
        public float TextSize { get; }
        public bool IsBold { get; }
        public bool IsItalic { get; }
        public ColorFilterSettings ColorFilterSettings { get; }

        /// <summary>
        /// Floats are compared with Equals rather than ==, so a NaN width or text size still equals
        /// itself; the nullable cap and miter use lifted ==, where two nulls match and null never
        /// matches a value.
        /// </summary>
        public bool Equals(PaintKey other) =>
            Argb.Equals(other.Argb) && StrokeWidth.Equals(other.StrokeWidth) && FillType == other.FillType &&
            LineType.Equals(other.LineType) && LineJoin == other.LineJoin && Cap == other.Cap &&
            StrokeMiter == other.StrokeMiter && AntiAlias == other.AntiAlias && Dither == other.Dither &&
            TextSize.Equals(other.TextSize) && IsBold == other.IsBold && IsItalic == other.IsItalic &&
            ColorFilterSettings.Equals(other.ColorFilterSettings);

        public override bool Equals(object obj) => obj is PaintKey other && Equals(other);

        /// <summary>
        /// LineType adds its element-wise hash, so equal patterns held in separate arrays hash
        /// alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(Argb);
            hash.Add(StrokeWidth);
            hash.Add(FillType);
            hash.Add(LineType);
            hash.Add(LineJoin);
            hash.Add(Cap);
            hash.Add(StrokeMiter);
            hash.Add(AntiAlias);
            hash.Add(Dither);
            hash.Add(TextSize);
            hash.Add(IsBold);
            hash.Add(IsItalic);
            hash.Add(ColorFilterSettings);
            return hash.ToHashCode();
        }
    }
}
