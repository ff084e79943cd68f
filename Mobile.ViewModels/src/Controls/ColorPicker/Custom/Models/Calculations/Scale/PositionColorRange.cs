/*
 * Pairs a color range with a scale position. ColorAreaCalculator reads the range's start and end
 * colors and offsets from Position.
 */
using Core.Tools;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public class PositionColorRange
    {
        public PositionColorRange(double position, ColorRange colorRange)
        {
            Position = position;
            ColorRange = colorRange;
        }

        public double Position { get; }

        public ColorRange ColorRange { get; }
    }
}
