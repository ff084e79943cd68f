/*
 * Shows the custom color picker page for an owner. Each call marks Custom as the last used mode,
 * wraps the default color in picker parameters and creates a fresh page view model. It then hands
 * the page the owner, starts its initialization and pushes it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
    [Export(typeof(ICustomColorSelectionService))]
    public class CustomColorSelectionService : ICustomColorSelectionService
    {
        private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;
        private readonly IFactory<ICustomColorPickerPageViewModel> _customColorPickerPageViewModelFactory;
        private readonly INavigationService _navigationService;

        public CustomColorSelectionService(IFactory<ICustomColorPickerPageViewModel> customColorPickerPageViewModelFactory, INavigationService navigationService, IColorSelectionModePersistenceService colorSelectionModePersistenceService)
        {
            _customColorPickerPageViewModelFactory = customColorPickerPageViewModelFactory;
            _navigationService = navigationService;
            _colorSelectionModePersistenceService = colorSelectionModePersistenceService;
        }

        public void ShowColorPalette(IColorOwner colorOwner, Argb? defaultColor)
        {
            // Written before the page is shown, so a later ColorSelectionService call opens the
            // custom picker again even if this page is cancelled.
            _colorSelectionModePersistenceService.LastMode = ColorSelectionMode.Custom;

            var parameters = new ColorPickerViewModelParameters
            {
                CurrentColor = defaultColor
            };
            var viewModel = _customColorPickerPageViewModelFactory.Create();
            viewModel.SetColorOwner(colorOwner);
            // Not awaited, so the page is pushed while initialization may still be running. The
            // page's Apply copes with a missing picker view model by writing no color.
            viewModel.InitializeAsync(parameters);
            _navigationService.Push(viewModel);
        }
    }
}
