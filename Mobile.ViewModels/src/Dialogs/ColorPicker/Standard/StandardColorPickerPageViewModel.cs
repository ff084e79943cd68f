/*
 * A page that wraps the standard color picker and writes the selected color back to an owner. The
 * owner arrives through SetColorOwner, and initialization keeps the incoming color and builds the
 * inner picker view model from the parameters. Apply, Cancel and
 * SwitchToStandardColorPickerCommand share a closed flag, so only the first to run takes effect.
 * SwitchToStandardColorPickerCommand closes this page and opens the custom picker with the
 * starting color.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.System;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    public class StandardColorPickerPageViewModel : PageViewModel<ColorPickerViewModelParameters>, IStandardColorPickerPageViewModel
    {
        private readonly ICustomColorSelectionService _customColorSelectionService;

        private readonly INavigationService _navigationService;

        private readonly IFactory<ColorPickerViewModelParameters, IStandardColorPickerViewModel> _standardColorPickerViewModelFactory;

        private IColorOwner _colorOwner;

        /// <summary>
        /// A latch set by whichever command runs first. Later calls to any of them return at once,
        /// so the page closes once and the owner gets at most one color.
        /// </summary>
        private bool _isClosed;

        private IStandardColorPickerViewModel _standardColorPickerViewModel;

        public StandardColorPickerPageViewModel(IFactory<ColorPickerViewModelParameters, IStandardColorPickerViewModel> standardColorPickerViewModelFactory,
            INavigationService navigationService,
            ICustomColorSelectionService customColorSelectionService,
            IMainThreadDispatcher mainThreadDispatcher,
            INavigationCommandFactory navigationCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _standardColorPickerViewModelFactory = standardColorPickerViewModelFactory;
            _navigationService = navigationService;
            _customColorSelectionService = customColorSelectionService;

            // Apply and the switch command are plain relay commands, while Cancel comes from the
            // navigation command factory.
            ApplyCommand = new MobileRelayCommand(Apply);
            SwitchToStandardColorPickerCommand = new MobileRelayCommand(SwitchToStandardColorPicker);

            CancelCommand = navigationCommandFactory.Create(Cancel);
        }

        public override string AnalyticScreenId => "CustomColorPicker";

        public IStandardColorPickerViewModel StandardColorPickerViewModel
        {
            get => _standardColorPickerViewModel;
            private set => SetProperty(ref _standardColorPickerViewModel, value);
        }

        public IMobileCommand ApplyCommand { get; }

        public IMobileCommand SwitchToStandardColorPickerCommand { get; }

        public override string Title => MobileStrings.ColorDialogService_SelectColor;

        public IMobileCommand CancelCommand { get; set; }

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


            // The owner is passed on even when it is null, and the custom page's Apply then writes
            // nothing. This call also records Custom as the last mode, so the next
            // ColorSelectionService call opens the custom picker.
            _customColorSelectionService.ShowColorPalette(_colorOwner, _defaultColor);
        }

        private Argb? _defaultColor;

        protected override async Task InitializeAsync(ColorPickerViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // Kept for the switch command, which reopens with this color rather than the current
            // selection. It may be null.
            _defaultColor = parameters.CurrentColor;
            StandardColorPickerViewModel = _standardColorPickerViewModelFactory.Create(parameters);
        }

        private void Apply()
        {
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;
            // Null when the inner picker is missing or reports no selection. The owner then gets
            // no color, but the page still closes.
            var selectedColor = StandardColorPickerViewModel?.GetSelectedColor();
            if (selectedColor != null)
            {
                _colorOwner?.SetColorThreadSafe(selectedColor.Value);
            }

            _navigationService.TryDisposeAndClose(this);
        }

        public override void Dispose()
        {
            // Null-conditional because Dispose can run before initialization has created the inner
            // view model.
            StandardColorPickerViewModel?.Dispose();
            SwitchToStandardColorPickerCommand.Dispose();
            ApplyCommand.Dispose();

            base.Dispose();
        }
    }
}
