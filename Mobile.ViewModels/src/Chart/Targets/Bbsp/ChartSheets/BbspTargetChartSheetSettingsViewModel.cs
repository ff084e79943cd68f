/*
 * Exposes the setting for displaying all support and resistance levels as DisplayAllLevels. The
 * value starts from the target settings service and is held in a mutable thread-safe field.
 * UpdateDisplayAllLevels is that field's callback and writes the value back to the service.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Settings;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    [Export(InstanceKind.SingleInstancePerOwner, new[] { typeof(IBbspTargetChartSheetSettingsViewModel) })]
    public class BbspTargetChartSheetSettingsViewModel : ViewModel, IBbspTargetChartSheetSettingsViewModel
    {
        private readonly IMobileThreadSafeField<bool> _displayAllLevels;
        private readonly ITargetSettingsService _targetSettingsService;


        public BbspTargetChartSheetSettingsViewModel(ITargetSettingsService targetSettingsService)
        {
            _targetSettingsService = targetSettingsService;
            // The initial value is read from the service once, at construction.
            _displayAllLevels = MobileThreadSafeFields.CreateMutable(this, _targetSettingsService.DisplayAllSupportResistances, this.UpdateDisplayAllLevels);
        }

        public bool DisplayAllLevels
        {
            get { return _displayAllLevels.Get(); }
            set { _displayAllLevels.Set(value); }
        }

        // This is the callback handed to the thread-safe field; it stores the latest value in the
        // shared settings service.
        private void UpdateDisplayAllLevels(bool latestValue)
        {
            _targetSettingsService.DisplayAllSupportResistances = latestValue;
        }

        public void Dispose()
        {
            _displayAllLevels.Dispose();
        }
    }
}
