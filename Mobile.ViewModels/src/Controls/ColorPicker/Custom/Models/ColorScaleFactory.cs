/*
 * Builds the hue scale from seven color stops, with each consecutive pair forming one range. The
 * last stop repeats the first, which closes the loop back to red. The ranges are returned inside a
 * private read-only wrapper around the list.
 */
using System.Collections.Generic;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    /// <summary>
    /// The hue scale: red, yellow, green, cyan, blue, magenta and back to red.
    /// </summary>
    public class ColorScaleFactory : IColorScaleFactory
    {
        public IColorScale Create()
        {
            var stops = new[]
            {
                Argb.From(255, 255, 0, 0),
                Argb.From(255, 255, 255, 0),
                Argb.From(255, 0, 255, 0),
                Argb.From(255, 0, 255, 255),
                Argb.From(255, 0, 0, 255),
                Argb.From(255, 255, 0, 255),
                Argb.From(255, 255, 0, 0)
            };

            var ranges = new List<ColorRange>();
            // Runs to one less than the number of stops, so seven stops give six ranges, indices 0
            // to 5. The last range runs from magenta back to red.
            for (var index = 0; index < stops.Length - 1; index++)
            {
                ranges.Add(new ColorRange(stops[index], stops[index + 1]));
            }

            return new ColorScale(ranges);
        }

        private class ColorScale : IColorScale
        {
            public ColorScale(IReadOnlyList<ColorRange> colorRanges)
            {
                ColorRanges = colorRanges;
            }

            public IReadOnlyList<ColorRange> ColorRanges { get; }
        }
    }
}
