/*
 * A page that wraps a custom color picker and writes the chosen color back to an owner. The caller
 * gives it the owner through SetColorOwner and then starts initialization, which keeps the
 * incoming color and builds the inner picker view model from the parameters. Apply, Cancel and the
 * switch command each close the page, but only the first of them to run does anything, because
 * they share a closed flag. Apply hands the picker's current color to the owner and persists the
 * palette. The switch command opens the standard picker with the color the page started with.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
    public class CustomColorPickerPageViewModel : PageViewModel<ColorPickerViewModelParameters>, ICustomColorPickerPageViewModel
    {
        private readonly IFactory<ColorPickerViewModelParameters, ICustomColorPickerViewModel> _customColorPickerViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IStandardColorSelectionService _standardColorSelectionService;

        /// <summary>
        /// Set before the page is pushed. It may be null, in which case Apply writes nothing and
        /// the switch command opens no standard picker.
        /// </summary>
        private IColorOwner _colorOwner;

        private ICustomColorPickerViewModel _customColorPickerViewModel;

        /// <summary>
        /// A latch set by whichever command runs first. Later calls to any of the three return at
        /// once, so the page is never closed twice and the owner gets at most one color.
        /// </summary>
        private bool _isClosed;

        public CustomColorPickerPageViewModel(IFactory<ColorPickerViewModelParameters, ICustomColorPickerViewModel> customColorPickerViewModelFactory,
            INavigationService navigationService,
            IStandardColorSelectionService standardColorSelectionService,
            IMainThreadDispatcher mainThreadDispatcher,
            INavigationCommandFactory navigationCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _customColorPickerViewModelFactory = customColorPickerViewModelFactory;
            _navigationService = navigationService;
            _standardColorSelectionService = standardColorSelectionService;

            ApplyCommand = navigationCommandFactory.Create(Apply);
            SwitchToStandardColorPickerCommand = navigationCommandFactory.Create(SwitchToStandardColorPicker);

            CancelCommand = navigationCommandFactory.Create(Cancel);
        }

        public override string Title => MobileStrings.ColorDialogService_SelectColor;

        public override string AnalyticScreenId => "CustomColorPicker";

        public ICustomColorPickerViewModel CustomColorPickerViewModel
        {
            get => _customColorPickerViewModel;
            private set => SetProperty(ref _customColorPickerViewModel, value);
        }

        public IMobileCommand ApplyCommand { get; }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand SwitchToStandardColorPickerCommand { get; }

        public void SetColorOwner(IColorOwner colorOwner)
        {
            _colorOwner = colorOwner;
        }

        private void Cancel()
        {
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;
            _navigationService.TryDisposeAndClose(this);
        }

        private void SwitchToStandardColorPicker()
        {
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;
            _navigationService.TryDisposeAndClose(this);

            if (_colorOwner != null)
            {
                // Passes the color given at initialization, not the one being edited, so any
                // unapplied edits are dropped.
                _standardColorSelectionService.ShowColorPalette(_colorOwner, _defaultColor);
            }
        }

        private Core.Tools.System.Argb? _defaultColor;

        protected override async Task InitializeAsync(ColorPickerViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // Kept for the switch command. It may be null when no current color was supplied.
            _defaultColor = parameters.CurrentColor;
            CustomColorPickerViewModel = _customColorPickerViewModelFactory.Create(parameters);
        }

        private void Apply()
        {
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;
            // The property is null while initialization is still running or if it never ran. In
            // that case the owner gets no color, but the page still closes.
            if (CustomColorPickerViewModel != null)
            {
                _colorOwner?.SetColorThreadSafe(CustomColorPickerViewModel.ColorAreaViewModel.CurrentArgb);
                CustomColorPickerViewModel.PersistPalette();
            }

            _navigationService.TryDisposeAndClose(this);
        }

        public override void Dispose()
        {
            // Null-conditional because Dispose can run before InitializeAsync has created the
            // inner view model.
            CustomColorPickerViewModel?.Dispose();

            SwitchToStandardColorPickerCommand.Dispose();
            ApplyCommand.Dispose();

            base.Dispose();
        }
    }
}
