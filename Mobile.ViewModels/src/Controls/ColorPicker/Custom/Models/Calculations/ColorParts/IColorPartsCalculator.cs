/*
 * Reads a single channel from a color, or orders the three channels into a SortedColorParts.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public interface IColorPartsCalculator
    {
        SortedColorParts SortColorParts(Argb argb);
        byte GetColorPart(in Argb argb, in ColorPart part);
    }
}
