/*
 * Base view model for a quick-trade protection setting whose pips value is kept in the quick-trade
 * pips settings service. It starts from the service's Pips and writes each change reported by the
 * field back to the service. IsEnabled and PipsValue are thread-safe fields. Toggling IsEnabled
 * re-raises PipsValue and calls the OnIsEnabledChanged hook. Dispose releases both fields before
 * the base cleanup.
 */
using Core.Tools;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    public abstract class QuickTradeProtectionViewModel : ViewModelWithPropagatedValidation, IProtectionViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isEnabledField;
        private readonly IMobileThreadSafeField<decimal> _pipsValueField;
        private readonly IQuickTradePipsSettingsService _quickTradePipsSettingsService;

        protected QuickTradeProtectionViewModel(IAbstractValidator validator,
                                                IValidationAdapterFactory validationAdapterFactory,
                                                IQuickTradePipsSettingsService quickTradePipsSettingsService,
                                                decimal? maxPipsValue = null,
                                                decimal? minPipsValue = null) : base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _quickTradePipsSettingsService = quickTradePipsSettingsService;

            _isEnabledField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsEnabledChangedCallback);
            // Seeded from the service, so a new instance starts from the value last written back.
            _pipsValueField = MobileThreadSafeFields.CreateMutable(this, quickTradePipsSettingsService.Pips, OnPipsValueChangedCallback);
            MaxPipsValue = maxPipsValue;
            MinPipsValue = minPipsValue;
        }

        public bool IsEnabled { get => _isEnabledField.Get(); set => _isEnabledField.Set(value); }
        public decimal PipsValue { get => _pipsValueField.Get(); set => _pipsValueField.Set(value); }

        public decimal? MaxPipsValue { get; }
        public decimal? MinPipsValue { get; }
        public decimal PipsDefaultValue { get; }

        public IThreadSafeValueSourceViewModel<Domain.Symbols.DigitsInfo> DigitsInfoViewModel { get; }

        private void OnPipsValueChangedCallback(decimal newPipsValue)
        {
            // Writing back makes the new value the starting point for any instance constructed
            // later.
            _quickTradePipsSettingsService.Pips = newPipsValue;
        }

        protected virtual void OnIsEnabledChanged()
        { }

        private void OnIsEnabledChangedCallback(bool latestValue)
        {
            // Only a PropertyChanged for PipsValue is raised here, so bindings refresh with the
            // enabled state. There is no separate pips-changed hook in this class.
            RaisePropertyChanged(nameof(PipsValue));
            OnIsEnabledChanged();
        }

        public override void Dispose()
        {
            _isEnabledField.Dispose();
            _pipsValueField.Dispose();
            base.Dispose();
        }
    }
}
