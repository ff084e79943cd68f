/*
 * Supplies the color scale that areas and calculators are built over.
 */
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public interface IColorScaleFactory
    {
        IColorScale Create();
    }
}
