/*
 * Settings screen for target display with a single toggle, DisplayAllSupportResistances. The value
 * lives in a thread-safe mutable field seeded from the settings service at construction. Each Set
 * goes through that field, which calls UpdateDisplayAllSupportResistances to write the value back
 * to the service. The screen reports itself opened when built and closed on Dispose, which also
 * disposes the field.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Settings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Settings
{
    /// <summary>
    /// Transient with the "Chart" name, so each resolution yields a new screen that reports itself
    /// opened and must be disposed.
    /// </summary>
    [Export(typeof(ITargetSettingsViewModel), InstanceKind.Transient, "Chart")]
    public sealed class TargetSettingsViewModel : ViewModel, ITargetSettingsViewModel
    {
        private readonly IMobileThreadSafeField<bool> _displayAllSupportResistancesMutable;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly ITargetSettingsService _targetSettingsService;

        public TargetSettingsViewModel(ISymbol symbolModel, ITargetSettingsService targetSettingsService, IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService)
        {
            _targetSettingsService = targetSettingsService;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            Title = string.Format(MobileStrings.TwoStringsDividedByDash, MobileStrings.TargetSettings, symbolModel.Name);
            // The service is read only once here. Nothing in this class listens for later changes
            // made directly on the service.
            _displayAllSupportResistancesMutable = MobileThreadSafeFields.CreateMutable(this, _targetSettingsService.DisplayAllSupportResistances, UpdateDisplayAllSupportResistances);
            _openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
        }

        public bool DisplayAllSupportResistances
        {
            get => _displayAllSupportResistancesMutable.Get();
            set => _displayAllSupportResistancesMutable.Set(value);
        }

        public string Title { get; }

        public string AnalyticScreenId => nameof(TargetSettingsViewModel);

        private void UpdateDisplayAllSupportResistances(bool value)
        {
            _targetSettingsService.DisplayAllSupportResistances = value;
        }

        public void Dispose()
        {
            _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            _displayAllSupportResistancesMutable.Dispose();
        }
    }
}
