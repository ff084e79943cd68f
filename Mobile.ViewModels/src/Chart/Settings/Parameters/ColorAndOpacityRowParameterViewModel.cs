/*
 * Bundles the three parameter view models for a drawing's color and opacity into one named row,
 * adding a thread-safe flag that says whether the color row is shown. The children come from the
 * caller and are exposed unchanged. Dispose releases the flag together with the color and opacity
 * view models.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public class ColorAndOpacityRowParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isColorRowVisibleField;

        public ColorAndOpacityRowParameterViewModel(IDrawingColorParameterViewModel colorParameterViewModel,
                                                    IColorRowParameterViewModel colorRowParameterViewModel,
                                                    ISliderOpacityDrawingParameterViewModel sliderOpacityDrawingParameterViewModel)
        {
            ColorRowParameterViewModel = colorRowParameterViewModel;
            ColorParameterViewModel = colorParameterViewModel;
            SliderOpacityDrawingParameterViewModel = sliderOpacityDrawingParameterViewModel;
            // The flag is created holding false, so the color row is hidden until something sets
            // IsColorRowVisible.
            _isColorRowVisibleField = MobileThreadSafeFields.CreateMutable(this, false);
        }

        public bool IsColorRowVisible
        {
            get => _isColorRowVisibleField.Get();
            // UsedImplicitly tells JetBrains analysis that this setter is reached without a direct
            // call in code, so it is not flagged as unused.
            [UsedImplicitly]
            set => _isColorRowVisibleField.Set(value);
        }

        public IDrawingColorParameterViewModel ColorParameterViewModel { get; }
        public IColorRowParameterViewModel ColorRowParameterViewModel { get; }
        public ISliderOpacityDrawingParameterViewModel SliderOpacityDrawingParameterViewModel { get; }

        public string Name => string.Empty;

        public void Dispose()
        {
            _isColorRowVisibleField.Dispose();
            ColorParameterViewModel.Dispose();
            SliderOpacityDrawingParameterViewModel.Dispose();
        }
    }
}
