/*
 * Constant holding the slider's property name Value.
 */
namespace Mobile.ViewModels.Controls.Slider
{
    public static class SliderViewModelPropertyNames
    {
        public const string Value = nameof(Value);
    }
}
