/*
 * Linear interpolation between two colors on each channel including alpha, and the inverse of that
 * interpolation for a single channel.
 */
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range
{
    [Export(typeof(IColorRangeCalculator))]
    public class ColorRangeCalculator : IColorRangeCalculator
    {
        public Argb CalculateColor(in Argb fromArgb, in Argb toArgb, double position)
        {
            var deltaA = toArgb.A - fromArgb.A;
            var deltaR = toArgb.R - fromArgb.R;
            var deltaG = toArgb.G - fromArgb.G;
            var deltaB = toArgb.B - fromArgb.B;

            return Argb.From(
                CalculateTarget(fromArgb.A, deltaA),
                CalculateTarget(fromArgb.R, deltaR),
                CalculateTarget(fromArgb.G, deltaG),
                CalculateTarget(fromArgb.B, deltaB)
            );

            byte CalculateTarget(byte startValue, int delta)
            {
                // The fractional part is dropped, so 255 + 0.5 * -255 = 127.5 becomes 127. A
                // result outside 0 to 255 throws OverflowException because of checked.
                return checked((byte) (startValue + position * delta));
            }
        }

        public double CalculateRangePosition(byte startValue, byte endValue, byte targetValue)
        {
            if (startValue == endValue)
            {
                // Equal ends return 0 instead of dividing by zero.
                return 0;
            }
            // Example: start 100, end 200, target 150 give 0.5. Targets beyond either end give
            // values below 0 or above 1.
            return checked((double) (targetValue - startValue) / (endValue - startValue));
        }
    }
}
