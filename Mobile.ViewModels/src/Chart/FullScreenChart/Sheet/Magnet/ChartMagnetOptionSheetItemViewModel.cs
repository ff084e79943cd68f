/*
 * Each click moves the magnet type stored in the chart settings service on to the next value and
 * shows an alert naming it. CurrentMagnetType is a calculated field that reads the stored value
 * from that service. It is re-read whenever the service raises MagnetTypeUpdated, so changes made
 * elsewhere also show here. Dispose detaches from that event and disposes the command.
 */
using System;
using Core.Container.Attributes;
using Core.Binding.Core;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet
{
    /// <summary>
    /// One shared instance for the container, so every place showing the magnet option reflects the
    /// same state.
    /// </summary>
    [Export(InstanceKind.GlobalSingleInstance, typeof(IChartMagnetOptionSheetItemViewModel))]
    public class ChartMagnetOptionSheetItemViewModel : ViewModel, IChartMagnetOptionSheetItemViewModel
    {
        private readonly IChartAlertMessageService _chartAlertMessageService;
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly ICalculatedField<MagnetType> _magnetTypeField;

        public ChartMagnetOptionSheetItemViewModel(
            IChartAlertMessageService chartAlertMessageService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            _chartAlertMessageService = chartAlertMessageService;
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            // The field is tied to the CurrentMagnetType property name and gets its value from the
            // persistence service, not from local state.
            _magnetTypeField = CalculatedFields.CreateCalculatedField(this, nameof(CurrentMagnetType),
                () => _chartSettingsPersistenceService.MagnetType);

            ClickCommand = mobileRelayCommandFactory.Create(SwitchToNextMagnetType);
            _chartSettingsPersistenceService.MagnetTypeUpdated += OnMagnetTypeUpdated;
        }

        /// <inheritdoc />
        public MagnetType CurrentMagnetType => _magnetTypeField.Value;
        
        /// <inheritdoc />
        public IMobileCommand ClickCommand { get; }

        /// <summary>
        /// Re-evaluates the field from the service.
        /// </summary>
        private void OnMagnetTypeUpdated() => _magnetTypeField.Refresh();

        private void SwitchToNextMagnetType()
        {
            // Cycles Auto to OpenClose, OpenClose to Close, and Close back to Auto; for example, a
            // stored Close becomes Auto. Any other stored value throws
            // ArgumentOutOfRangeException.
            var nextMagnetType = _chartSettingsPersistenceService.MagnetType switch
            {
                MagnetType.Auto => MagnetType.OpenClose,
                MagnetType.Close => MagnetType.Auto,
                MagnetType.OpenClose => MagnetType.Close,
                _ => throw new ArgumentOutOfRangeException()
            };
            // Writes through the persistence service, which CurrentMagnetType reads from.
            _chartSettingsPersistenceService.MagnetType = nextMagnetType;
            // The alert shows the new type's display name and icon, not the old type's.
            _chartAlertMessageService.ShowAlert(nextMagnetType.ToDisplayName(), nextMagnetType.ToAlertIcon());
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Detaching here keeps the shared settings service from calling into a disposed view
            // model.
            _chartSettingsPersistenceService.MagnetTypeUpdated -= OnMagnetTypeUpdated;
            ClickCommand.Dispose();
        }
    }
}
