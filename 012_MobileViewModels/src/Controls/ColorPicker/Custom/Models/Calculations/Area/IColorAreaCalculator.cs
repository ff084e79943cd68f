
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public interface IColorAreaCalculator
    {
    }
}
