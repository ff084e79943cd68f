/*
 * Container-exported singleton that builds a new SliderViewModel for each call from the given
 * value and range, keeping no state of its own.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.Slider
{
    [Export(InstanceKind.SharedSingleton, typeof(ISliderViewModelFactory))]
    public class SliderViewModelFactory : ISliderViewModelFactory
    {
        public ISliderViewModel Create(decimal value, decimal minValue, decimal maxValue)
        {
            return new SliderViewModel(value, minValue, maxValue);
        }
    }
}
