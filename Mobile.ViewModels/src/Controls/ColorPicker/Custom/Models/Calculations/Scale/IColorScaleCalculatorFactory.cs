/*
 * Creates a scale calculator for one given color scale, so its position math uses that scale's
 * ranges.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public interface IColorScaleCalculatorFactory
    {
        IColorScaleCalculator Create(IColorScale scale);
    }
}
