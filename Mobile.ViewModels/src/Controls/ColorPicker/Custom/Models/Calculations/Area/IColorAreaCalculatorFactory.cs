/*
 * Creates a color area calculator bound to one color scale, so that each area computes its colors
 * against the ranges of its own scale.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public interface IColorAreaCalculatorFactory
    {
        IColorAreaCalculator Create(IColorScale colorScale);
    }
}
