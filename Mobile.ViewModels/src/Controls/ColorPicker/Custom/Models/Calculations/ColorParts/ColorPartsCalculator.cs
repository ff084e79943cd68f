/*
 * Orders a color's red, green and blue channels from largest to smallest, and reads one channel by
 * name, for the color-area inverse mapping. Alpha takes no part. Ties are broken by a fixed order
 * of red, then green, then blue, so the sorted result is fully determined by the three values.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Collections;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    [Export(typeof(IColorPartsCalculator))]
    public class ColorPartsCalculator : IColorPartsCalculator
    {
        public SortedColorParts SortColorParts(Argb argb)
        {
            var colorParts = new[]
            {
                new ColorPartWithValue(ColorPart.Red, argb.R),
                new ColorPartWithValue(ColorPart.Green, argb.G),
                new ColorPartWithValue(ColorPart.Blue, argb.B),
            };
            var comparer = new RelayComparer<ColorPartWithValue>(CompareColorPartsDesc);
            // Example: R = 10, G = 200, B = 200 sorts to Green, Blue, Red. The tie between green
            // and blue keeps green first.
            Array.Sort(colorParts, comparer);
            return new SortedColorParts(colorParts[0].ColorPart, colorParts[1].ColorPart, colorParts[2].ColorPart);
        }

        public byte GetColorPart(in Argb argb, in ColorPart part)
        {
            switch (part)
            {
                case ColorPart.Red:
                    return argb.R;
                case ColorPart.Green:
                    return argb.G;
                case ColorPart.Blue:
                    return argb.B;
                default:
                    // Any value other than the three channels, such as an undefined enum value,
                    // throws.
                    throw new ArgumentOutOfRangeException(nameof(part), part, null);
            }
        }

        private static int CompareColorPartsDesc(ColorPartWithValue x, ColorPartWithValue y)
        {
            // Negating CompareTo gives descending order, so the larger value sorts first.
            var valueComparison = checked(0 - x.Value.CompareTo(y.Value));
            if (valueComparison == 0)
            {
                var xRelativeComparison = GetColorPartRelativeValue(x.ColorPart);
                var yRelativeComparison = GetColorPartRelativeValue(y.ColorPart);
                // On equal values the lower relative value sorts first: red before green before
                // blue.
                return xRelativeComparison.CompareTo(yRelativeComparison);
            }
            else
            {
                return valueComparison;
            }
        }

        private static int GetColorPartRelativeValue(ColorPart colorPart)
        {
            switch (colorPart)
            {
                case ColorPart.Red:
                    return 0;
                case ColorPart.Green:
                    return 1;
                case ColorPart.Blue:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(colorPart), colorPart, null);
            }
        }
    }
}
