/*
 * Small value types for ordering channels. One is the sort element, pairing a channel with its
 * byte value. The other names the three channels by rank, from largest (Major) through Middle to
 * smallest (Minor), as ColorPartsCalculator produces them.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public readonly struct ColorPartWithValue
    {
        public ColorPart ColorPart { get; }
        public byte Value { get; }

        public ColorPartWithValue(ColorPart colorPart, byte value)
        {
            ColorPart = colorPart;
            Value = value;
        }
    }


    public readonly struct SortedColorParts
    {
        public ColorPart Major { get; }

        public ColorPart Middle { get; }

        public ColorPart Minor { get; }

        public SortedColorParts(ColorPart major, ColorPart middle, ColorPart minor)
        {
            Major = major;
            Middle = middle;
            Minor = minor;
        }
    }
}
