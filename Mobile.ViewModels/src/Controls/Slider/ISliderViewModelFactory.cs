/*
 * Creates a slider from its starting value and both bounds.
 */
namespace Mobile.ViewModels.Controls.Slider
{
    public interface ISliderViewModelFactory
    {
        ISliderViewModel Create(decimal value, decimal minValue, decimal maxValue);
    }
}
