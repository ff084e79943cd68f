/*
 * Offers three commands, one each for the disabled, weak and strong magnet. Each command sets the
 * drawing's magnet type and shows a chart alert with that type's display name and icon.
 * CurrentMagnetType is a calculated field that reads the drawing rather than storing the choice.
 * It therefore changes only when the drawing's SettingsChanged event triggers Refresh. Dispose
 * unsubscribes and disposes the three commands.
 */
using Core.Binding.Core;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class MagnetTypeThreeButtonsParameterViewModel : ViewModel, INamedParameterViewModel
    {
        public MagnetTypeThreeButtonsParameterViewModel(
            IMainThreadDrawing drawing,
            IChartAlertMessageService chartAlertMessageService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _drawing = drawing;
            _chartAlertMessageService = chartAlertMessageService;

            _drawing.SettingsChanged += OnSettingsChanged;
            // The property name ties the field's refresh to change notifications for
            // CurrentMagnetType.
            _magnetTypeField = CalculatedFields.CreateCalculatedField(this, nameof(CurrentMagnetType), () => _drawing.MagnetType);

            SelectDisabledMagnetCommand = mobileRelayCommandFactory.Create(() => SetMagnetType(MagnetType.Disabled));
            SelectWeakMagnetCommand = mobileRelayCommandFactory.Create(() => SetMagnetType(MagnetType.WeakMagnet));
            SelectStrongMagnetCommand = mobileRelayCommandFactory.Create(() => SetMagnetType(MagnetType.StrongMagnet));
        }

        public MagnetType CurrentMagnetType => _magnetTypeField.Value;

        public IMobileCommand SelectWeakMagnetCommand { get; }

        public IMobileCommand SelectStrongMagnetCommand { get; }

        public IMobileCommand SelectDisabledMagnetCommand { get; }

        public string Name => MobileStrings.Magnet;

        private void OnSettingsChanged(IMainThreadDrawing _)
        {
            // Refresh re-reads the drawing's magnet type, which is how a button press becomes
            // visible once the drawing reports its settings changed.
            _magnetTypeField.Refresh();
        }

        /// <summary>
        /// There is no comparison with the current type, so pressing the already selected button
        /// still writes the type and still shows the alert.
        /// </summary>
        private void SetMagnetType(MagnetType magnetType)
        {
            _drawing.MagnetType = magnetType;
            _chartAlertMessageService.ShowAlert(magnetType.ToDisplayName(), magnetType.ToAlertIcon());
        }

        public void Dispose()
        {
            _drawing.SettingsChanged -= OnSettingsChanged;
            SelectDisabledMagnetCommand.Dispose();
            SelectWeakMagnetCommand.Dispose();
            SelectStrongMagnetCommand.Dispose();
        }

        private readonly IChartAlertMessageService _chartAlertMessageService;
        private readonly IMainThreadDrawing _drawing;
        private readonly ICalculatedField<MagnetType> _magnetTypeField;
    }
}
