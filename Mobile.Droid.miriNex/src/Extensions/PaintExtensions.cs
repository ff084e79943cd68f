/*
 * Maps the platform-neutral canvas enums and line types onto Android Paint settings and enums.
 * Each mapping is a switch with one case per supported value.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>The shared canvas settings turned into Android's paint settings.</summary>
    public static class PaintExtensions
    {
        public static void SetLineJoin(this Paint paint, LineJoin lineJoin)
        {
            // A LineJoin value without a case here throws ArgumentOutOfRangeException. A new enum
            // member therefore needs a case here, and the same holds for every switch in this
            // class.
            paint.StrokeJoin = lineJoin switch
            {
                LineJoin.Miter => Paint.Join.Miter,
                LineJoin.Round => Paint.Join.Round,
                LineJoin.Bevel => Paint.Join.Bevel,
                _ => throw new ArgumentOutOfRangeException(nameof(lineJoin), lineJoin, null)
            };
        }

        public static void SetCap(this Paint paint, LineCap cap)
        {
            paint.StrokeCap = cap switch
            {
                LineCap.Butt => Paint.Cap.Butt,
                LineCap.Round => Paint.Cap.Round,
                LineCap.Square => Paint.Cap.Square,
                _ => throw new ArgumentOutOfRangeException(nameof(cap), cap, null)
            };
        }

        /// <summary>A dash pattern draws the line dashed; a solid line has none.</summary>
        public static void SetLineType(this Paint paint, LineType lineType)
        {
            // DashPathEffect takes alternating on and off lengths, and a phase of 0 starts the
            // pattern at the start of the line. A null pattern clears any earlier effect, so the
            // line is solid again.
            paint.SetPathEffect(lineType.Pattern == null ? null : new DashPathEffect(lineType.Pattern, 0));
        }

        public static Paint.Style ToAndroidPaintStyle(this FillType fillType)
        {
            return fillType switch
            {
                FillType.Stroke => Paint.Style.Stroke,
                FillType.Fill => Paint.Style.Fill,
                FillType.FillAndStroke => Paint.Style.FillAndStroke,
                _ => throw new ArgumentOutOfRangeException(nameof(fillType), fillType, null)
            };
        }

        public static PorterDuff.Mode ToAndroidMode(this PorterDuffMode mode)
        {
            // Only SrcIn, SrcAtop and Multiply are mapped; any other mode throws.
            return mode switch
            {
                PorterDuffMode.SrcIn => PorterDuff.Mode.SrcIn,
                PorterDuffMode.SrcAtop => PorterDuff.Mode.SrcAtop,
                PorterDuffMode.Multiply => PorterDuff.Mode.Multiply,
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };
        }
    }
}
