/*
 * Hands out shared Android Paint objects built from PaintKey values, creating each one once and
 * keeping it in a cache service that is resolved from the container on first use.
 * GetImmutablePaint looks up the key and, on a miss, builds the paint through CreatePaint.
 * CreatePaint picks TextPaint for text keys, then copies colour, stroke, style, join, cap, dash
 * and colour-filter settings from the key.
 */
using System;
using Android.Graphics;
using Android.Text;
using Core.Tools.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Views.Canvas;
using static Android.Graphics.Paint;

namespace Mobile.Droid.miriNex.Services.Cache;

public class PaintCache
{
    /// <summary>
    /// Single shared instance; the private constructor keeps every caller on this one cache.
    /// </summary>
    public static readonly PaintCache Instance = new PaintCache();

    /// <summary>
    /// Lazy, so the resolver is asked for the cache on the first paint request rather than when the
    /// static Instance is created.
    /// </summary>
    private readonly Lazy<ICacheUIThreadService<PaintKey, Paint>> _cache = new Lazy<ICacheUIThreadService<PaintKey, Paint>>(ResolveCache);

    private PaintCache() {}

    private static ICacheUIThreadService<PaintKey, Paint> ResolveCache()
    {
        return Resolver.Instance.Resolve<ICacheUIThreadService<PaintKey, Paint>>();
    }

    /// <summary>
    /// Equal keys get back the same Paint instance, so callers must not change it: any edit would
    /// show up for every other user of that key.
    /// </summary>
    public Paint GetImmutablePaint(in PaintKey paintKey)
    {
        if (_cache.Value.TryGetValue(paintKey, out var paint))
        {
            return paint;
        }

        paint = CreatePaint(paintKey);

        _cache.Value.Add(paintKey, paint);

        return paint;
    }

    private static Paint CreatePaint(in PaintKey paintKey)
    {
        var color = paintKey.Argb.ToAndroidColor();

        Paint paint;

        // A non-zero text size selects TextPaint; a key with TextSize 0 yields a plain Paint.
        if (paintKey.TextSize != 0)
        {
            var textPaint = new TextPaint();
            paint = textPaint;

            SetupTextSpecificProperties(paintKey, textPaint);
        }
        else
        {
            paint = new Paint();
        }

        paint.Color = color;
        paint.StrokeWidth = paintKey.StrokeWidth;
        paint.AntiAlias = paintKey.AntiAlias;
        paint.TextSize = paintKey.TextSize;
        paint.Dither = paintKey.Dither;

        paint.SetStyle(paintKey.FillType.ToAndroidPaintStyle());
        paint.SetLineJoin(paintKey.LineJoin);

        if (paintKey.LineType.Pattern != null)
        {
            paint.SetLineType(paintKey.LineType);
        }

        if (paintKey.Cap != null)
        {
            paint.SetCap(paintKey.Cap.Value);
        }

        // A miter limit only applies to miter joins, so it is ignored for other join kinds even
        // when one is given.
        if (paintKey.LineJoin == Mobile.Views.Canvas.LineJoin.Miter)
        {
            if (paintKey.StrokeMiter != null)
            {
                paint.StrokeMiter = paintKey.StrokeMiter.Value;
            }
        }

        if (paintKey.ColorFilterSettings.PorterDuffMode != null)
        {
            // Argb must have a value whenever PorterDuffMode does, because Value is read directly.
            var colorFilter = new PorterDuffColorFilter(paintKey.ColorFilterSettings.Argb.Value.ToAndroidColor(), paintKey.ColorFilterSettings.PorterDuffMode.Value.ToAndroidMode());
            paint.SetColorFilter(colorFilter);
        }

        return paint;
    }

    private static void SetupTextSpecificProperties(PaintKey paintKey, TextPaint paint)
    {
        paint.TextAlign = Align.Left;
        paint.TextSize = paint.TextSize;

        // With neither flag set, the typeface stays as TextPaint's own default.
        if (paintKey.IsBold && paintKey.IsItalic)
        {
            paint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.BoldItalic));
        }
        else if (paintKey.IsBold)
        {
            paint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));
        }
        else if (paintKey.IsItalic)
        {
            paint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Italic));
        }
    }
}
