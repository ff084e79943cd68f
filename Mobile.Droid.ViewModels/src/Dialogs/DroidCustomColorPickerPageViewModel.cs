/*
 * Android variant of the custom colour picker page view model. It adds no members of its own and
 * only implements the Android-specific interface alongside the shared base class, whose behaviour
 * it inherits unchanged.
 */
using Core.Container;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Threading;
using Mobile.ViewModels.Commands.Navigation;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class DroidCustomColorPickerPageViewModel : CustomColorPickerPageViewModel, IDroidCustomColorPickerPageViewModel
    {
        /// <summary>
        /// All seven dependencies go straight to the base constructor in the same order. The
        /// standard colour selection service is what the base receives alongside the custom picker
        /// factory.
        /// </summary>
        public DroidCustomColorPickerPageViewModel(
            IFactory<ColorPickerViewModelParameters, ICustomColorPickerViewModel> customColorPickerViewModelFactory,
            INavigationService navigationService,
            IStandardColorSelectionService standardColorSelectionService,
            IMainThreadDispatcher mainThreadDispatcher,
            INavigationCommandFactory navigationCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(customColorPickerViewModelFactory, navigationService, standardColorSelectionService, mainThreadDispatcher, navigationCommandFactory, privateCancellationTokenFactory, validationAdapterFactory)
        {
        }
    }
}
