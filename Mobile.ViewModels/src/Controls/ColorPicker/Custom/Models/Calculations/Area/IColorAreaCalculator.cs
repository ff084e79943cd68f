/*
 * Converts in both directions between colors and a position on the color scale plus a point in the
 * area.
 */
using Core.Tools.Chart;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public interface IColorAreaCalculator
    {
        MainAndCurrentColors CalculateColorsFromPosition(double colorScalePosition, in Point colorAreaPosition);

        ColorAndScalePosition CalculatePositionFromColor(in Argb argb);
    }
}
