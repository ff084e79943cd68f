/*
 * Builds a color area in three steps: a scale from the scale factory, then an area calculator for
 * that same scale, then the area seeded with the initial color. Each call asks the scale factory
 * anew. The area's ColorScale and its calculator always use one shared scale instance.
 */
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public class ColorAreaFactory : IColorAreaFactory
    {
        private readonly IColorScaleFactory _colorScaleFactory;
        private readonly IColorAreaCalculatorFactory _colorAreaCalculatorFactory;

        public ColorAreaFactory(IColorScaleFactory colorScaleFactory, IColorAreaCalculatorFactory colorAreaCalculatorFactory)
        {
            _colorScaleFactory = colorScaleFactory;
            _colorAreaCalculatorFactory = colorAreaCalculatorFactory;
        }

        public IColorArea Create(Argb initialArgb)
        {
            var colorScale = _colorScaleFactory.Create();
            return new ColorArea(colorScale, _colorAreaCalculatorFactory.Create(colorScale), initialArgb);
        }
    }
}
