/*
 * Shows the standard color picker page for an owner. Each call marks Standard as the last used
 * mode, wraps the default color in picker parameters and creates a fresh page view model. It then
 * hands the page the owner, starts its initialization and pushes it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    [Export(typeof(IStandardColorSelectionService))]
    public class StandardColorSelectionService : IStandardColorSelectionService
    {
        private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;
        private readonly INavigationService _navigationService;
        private readonly IFactory<IStandardColorPickerPageViewModel> _standardColorPickerPageViewModelFactory;

        public StandardColorSelectionService(INavigationService navigationService, IFactory<IStandardColorPickerPageViewModel> standardColorPickerPageViewModelFactory, IColorSelectionModePersistenceService colorSelectionModePersistenceService)
        {
            _navigationService = navigationService;
            _standardColorPickerPageViewModelFactory = standardColorPickerPageViewModelFactory;
            _colorSelectionModePersistenceService = colorSelectionModePersistenceService;
        }

        public void ShowColorPalette(IColorOwner colorOwner, Argb? defaultColor)
        {
            // Stored before the page is shown, so the mode sticks even if the user cancels.
            // ColorSelectionService reads it on its next call.
            _colorSelectionModePersistenceService.LastMode = ColorSelectionMode.Standard;

            var parameters = new ColorPickerViewModelParameters
            {
                CurrentColor = defaultColor
            };
            var viewModel = _standardColorPickerPageViewModelFactory.Create();
            viewModel.SetColorOwner(colorOwner);
            // Not awaited, so the page may be pushed before its picker view model exists. In that
            // case the page's Apply finds no selected color.
            viewModel.InitializeAsync(parameters);
            _navigationService.Push(viewModel);
        }
    }
}
