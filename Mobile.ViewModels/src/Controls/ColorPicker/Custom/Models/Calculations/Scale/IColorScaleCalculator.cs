using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public interface IColorScaleCalculator
    {
        Argb CalculateMainColor(double colorScalePosition);

        /// <summary>
        /// The range whose colors have this channel order, with the scale position where it starts.
        /// </summary>
        PositionColorRange GetStartingScalePositionFor(SortedColorParts sortedColorParts);

        double CalculateAbsoluteScalePosition(double rangeStartPosition, double positionInRange);
    }
}
