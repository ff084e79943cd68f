/*
 * Converts between a position on the whole color scale and colors. A position is split into a
 * range index and a fraction within that range, and the range calculator interpolates inside that
 * range. Going the other way, a color's channel order picks the range.
 * CalculateAbsoluteScalePosition then recombines that range's start with a fraction inside it.
 * With six ranges, each covers one sixth of the scale.
 */
using System;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    /// <summary>
    /// Maps positions 0..1 onto the scale's equal-width ranges.
    /// </summary>
    public class ColorScaleCalculator : IColorScaleCalculator
    {
        private readonly IColorScale _scale;
        private readonly IColorRangeCalculator _colorRangeCalculator;
        private readonly ColorPartsCalculator _colorPartsCalculator = new ColorPartsCalculator();

        public ColorScaleCalculator(IColorScale scale, IColorRangeCalculator colorRangeCalculator)
        {
            _scale = scale;
            _colorRangeCalculator = colorRangeCalculator;
        }

        private int RangeCount => _scale.ColorRanges.Count;

        public Argb CalculateMainColor(double colorScalePosition)
        {
            var scaled = Math.Min(Math.Max(colorScalePosition, 0), 1) * RangeCount;
            // The position is clamped to 0..1 first. With six ranges, 0.5 gives scaled 3.0, index
            // 3 and fraction 0. A position of 1.0 gives scaled 6, which Min pulls down to index 5
            // with fraction 1, the end of the last range. The scale needs at least one range,
            // since an empty one yields index -1.
            var index = Math.Min((int)Math.Floor(scaled), RangeCount - 1);
            var range = _scale.ColorRanges[index];
            return _colorRangeCalculator.CalculateColor(range.StartArgb, range.EndArgb, scaled - index);
        }

        public PositionColorRange GetStartingScalePositionFor(SortedColorParts sortedColorParts)
        {
            // A range is identified by the channel order of its middle color, where no two
            // channels are equal.
            for (var index = 0; index < RangeCount; index++)
            {
                var range = _scale.ColorRanges[index];
                // All three places of the middle color's order must match the caller's order
                // exactly.
                var middle = _colorPartsCalculator.SortColorParts(_colorRangeCalculator.CalculateColor(range.StartArgb, range.EndArgb, 0.5));
                if (middle.Major == sortedColorParts.Major && middle.Middle == sortedColorParts.Middle && middle.Minor == sortedColorParts.Minor)
                {
                    // Range start as a fraction of the scale; index 2 of 6 gives about 0.333.
                    return new PositionColorRange((double)index / RangeCount, range);
                }
            }

            // When no range matches, the first range is returned at position 0.
            return new PositionColorRange(0, _scale.ColorRanges[0]);
        }

        public double CalculateAbsoluteScalePosition(double rangeStartPosition, double positionInRange)
        {
            // Reverses the split in CalculateMainColor. A start of 0.5 with fraction 0.25 over six
            // ranges gives 0.5 + 0.25/6, about 0.5417.
            return rangeStartPosition + positionInRange / RangeCount;
        }
    }
}
