/*
 * Color area model holding a main color, a current color, a scale position and an area point.
 * SetColor goes from a color to positions through the area calculator, and SetPosition goes from
 * positions to colors. These are the only setters, and each updates all four properties, so none
 * is left from an older input. The constructor runs SetColor with the initial color, so the
 * positions start out matching it.
 */
using Core.Tools.Chart;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public class ColorArea : IColorArea
    {
        private readonly IColorAreaCalculator _colorAreaCalculator;

        public ColorArea(IColorScale colorScale, IColorAreaCalculator colorAreaCalculator, Argb initialArgb)
        {
            ColorScale = colorScale;
            _colorAreaCalculator = colorAreaCalculator;
            SetColor(initialArgb);
        }

        public IColorScale ColorScale { get; }

        public Argb MainArgb { get; private set; }

        public Argb CurrentArgb { get; private set; }

        public double ColorScalePosition { get; private set; }

        public Point ColorAreaPosition { get; private set; }

        public void SetColor(in Argb argb)
        {
            var position = _colorAreaCalculator.CalculatePositionFromColor(argb);
            MainArgb = position.MainArgb;
            // CurrentArgb keeps the given color itself; only MainArgb and the two positions come
            // from the calculator.
            CurrentArgb = argb;
            ColorScalePosition = position.ColorScalePosition;
            ColorAreaPosition = position.ColorAreaPosition;
        }

        public void SetPosition(double colorScalePosition, Point colorAreaPosition)
        {
            // Colors are computed before any property changes, so a calculator that throws leaves
            // the previous state intact.
            var colors = _colorAreaCalculator.CalculateColorsFromPosition(colorScalePosition, colorAreaPosition);
            ColorScalePosition = colorScalePosition;
            ColorAreaPosition = colorAreaPosition;
            MainArgb = colors.MainArgb;
            CurrentArgb = colors.CurrentArgb;
        }
    }
}
