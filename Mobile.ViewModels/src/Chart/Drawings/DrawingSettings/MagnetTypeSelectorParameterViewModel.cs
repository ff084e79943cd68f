/*
 * Lets the user pick a drawing's magnet type from a single-choice dialog that lists every
 * MagnetType value. The current type lives in a thread-safe field seeded from the drawing. Setting
 * it runs OnMagnetTypeChanged, which writes the type to the drawing. In the other direction, the
 * drawing's SettingsChanged event copies the drawing's type back into the field. The async command
 * opens the dialog with the current type preselected and applies the choice only when the dialog
 * reports success.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class MagnetTypeSelectorParameterViewModel : ViewModel, INamedParameterViewModel
    {
        public MagnetTypeSelectorParameterViewModel(IMainThreadDrawing drawing,
                                                    IDialogService dialogService,
                                                    IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory) 
        {
            _drawing = drawing;
            _dialogService = dialogService;
            
            _drawing.SettingsChanged += OnSettingsChanged;
            _magnetType = MobileThreadSafeFields.CreateMutable(this, _drawing.MagnetType, OnMagnetTypeChanged);
            ChooseTypeCommand = asyncMobileRelayCommandFactory.Create(ShowTypeDialog);
        }

        /// <summary>
        /// This list supplies the dialog's choices, in the order EnumExtensions.GetValues returns
        /// them.
        /// </summary>
        public MagnetType[] MagnetTypes => EnumExtensions.GetValues<MagnetType>();
        public IAsyncMobileRelayCommand ChooseTypeCommand { get; }

        public MagnetType CurrentMagnetType
        {
            get { return _magnetType.Get(); }
            set { _magnetType.Set(value); }
        }

        public string Name => MobileStrings.Magnet;

        private void OnMagnetTypeChanged()
        {
            _drawing.MagnetType = CurrentMagnetType;
        }

        /// <summary>
        /// The argument is ignored; the type is read from the held drawing instead.
        /// </summary>
        private void OnSettingsChanged(IMainThreadDrawing _)
        {
            CurrentMagnetType = _drawing.MagnetType;
        }

        private async Task ShowTypeDialog()
        {
            // Each option is labelled with its display name, and the current type is passed as the
            // preselected item.
            var dialogResult = await _dialogService.ShowSingleChoiceItemsDialogAsync(MobileStrings.Type,
                                                                       MagnetTypes,
                                                                       CurrentMagnetType,
                                                                       value => value.ToDisplayName());

            // A dialog that does not report success, such as one the user dismissed, leaves the
            // type unchanged.
            if (dialogResult.IsSuccess)
            {
                CurrentMagnetType = dialogResult.Value;
            }
        }

        /// <summary>
        /// The event is detached before the field is disposed, so no settings change can set a
        /// disposed field.
        /// </summary>
        public void Dispose()
        {
            _drawing.SettingsChanged -= OnSettingsChanged;
            ChooseTypeCommand.Dispose();
            _magnetType.Dispose();
        }

        private readonly IDialogService _dialogService;
        private readonly IMainThreadDrawing _drawing;
        private readonly IMobileThreadSafeField<MagnetType> _magnetType;
    }
}
