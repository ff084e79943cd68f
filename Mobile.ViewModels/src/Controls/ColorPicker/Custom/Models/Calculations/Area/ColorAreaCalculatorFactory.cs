/*
 * Builds a ColorAreaCalculator for a given color scale, passing along the range calculator, the
 * parts calculator and the scale calculator factory it received at construction. Each call returns
 * a new calculator, and that calculator creates its own scale calculator in its constructor, so
 * one scale is bound per Create call.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    [Export(typeof(IColorAreaCalculatorFactory))]
    public class ColorAreaCalculatorFactory : IColorAreaCalculatorFactory
    {
        private readonly IColorPartsCalculator _colorPartsCalculator;
        private readonly IColorRangeCalculator _colorRangeCalculator;
        private readonly IColorScaleCalculatorFactory _colorScaleCalculatorFactory;

        public ColorAreaCalculatorFactory(IColorScaleCalculatorFactory colorScaleCalculatorFactory,
                                          IColorRangeCalculator colorRangeCalculator,
                                          IColorPartsCalculator colorPartsCalculator)
        {
            _colorScaleCalculatorFactory = colorScaleCalculatorFactory;
            _colorRangeCalculator = colorRangeCalculator;
            _colorPartsCalculator = colorPartsCalculator;
        }

        /// <summary>
        /// The color scale is the only per-call input. Every calculator created here shares the
        /// same range and parts calculator instances.
        /// </summary>
        public IColorAreaCalculator Create(IColorScale colorScale)
        {
            return new ColorAreaCalculator(colorScale, _colorScaleCalculatorFactory, _colorRangeCalculator, _colorPartsCalculator);
        }
    }
}
