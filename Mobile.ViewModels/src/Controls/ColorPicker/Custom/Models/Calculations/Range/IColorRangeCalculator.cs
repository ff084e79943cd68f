/*
 * Interpolates a color between two endpoints by position, and finds where a channel value lies
 * between two byte values.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range
{
    public interface IColorRangeCalculator
    {
        Argb CalculateColor(in Argb fromArgb, in Argb toArgb, double position);
        double CalculateRangePosition(byte startValue, byte endValue, byte targetValue);
    }
}
