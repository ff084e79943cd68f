/*
 * Creates a ColorScaleCalculator for a given color scale, sharing one range calculator across all
 * calculators it builds. ColorAreaCalculator calls it once in its constructor.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    [Export(typeof(IColorScaleCalculatorFactory))]
    public class ColorScaleCalculatorFactory : IColorScaleCalculatorFactory
    {
        private readonly IColorRangeCalculator _colorRangeCalculator;

        public ColorScaleCalculatorFactory(IColorRangeCalculator colorRangeCalculator)
        {
            _colorRangeCalculator = colorRangeCalculator;
        }

        public IColorScaleCalculator Create(IColorScale scale)
        {
            return new ColorScaleCalculator(scale, _colorRangeCalculator);
        }
    }
}
