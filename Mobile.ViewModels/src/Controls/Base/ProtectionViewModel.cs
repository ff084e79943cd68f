/*
 * Base view model for a protection setting whose pips value defaults per symbol. The pips default
 * service supplies the default for the current symbol context at construction, and again whenever
 * the symbol name changes. IsEnabled and PipsValue live in thread-safe fields. Their change
 * callbacks lead to the virtual OnIsEnabledChanged and OnPipsValueChanged hooks that subclasses
 * override. Dispose unsubscribes from the symbol context and then disposes both fields and the
 * digits info view model.
 */
using Core.Container;
using Core.Tools;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    public abstract class ProtectionViewModel : ViewModelWithPropagatedValidation, IProtectionViewModel
    {
        private readonly IPipsDefaultValueService _pipsDefaultValueService;
        private readonly ISymbolContext _symbolContext;
        protected readonly IMobileThreadSafeField<bool> IsEnabledField;
        protected readonly IMobileThreadSafeField<decimal> PipsValueField;
        /// <summary>
        /// Name of the symbol last seen. OnSymbolChanged compares against it to ignore ValueChanged
        /// events that keep the same symbol name.
        /// </summary>
        private string _previousSymbolName;

        protected ProtectionViewModel(IAbstractValidator validator,
                                      IValidationAdapterFactory validationAdapterFactory,
                                      IPipsDefaultValueService pipsDefaultValueService,
                                      ISymbolContext symbolContext,
                                      IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,                                      
                                      decimal? maxPipsValue = null,
                                      decimal? minPipsValue = null) : base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _pipsDefaultValueService = pipsDefaultValueService;
            _symbolContext = symbolContext;
            // Captured before subscribing, so a first ValueChanged for the same symbol does not
            // reset the pips value.
            _previousSymbolName = _symbolContext.Value.Name;
            var pipsDefaultValue = pipsDefaultValueService.GetDefaultValue(_symbolContext);

            _symbolContext.ValueChanged += OnSymbolChanged;
            IsEnabledField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsEnabledChangedCallback);
            // Seeded with the symbol default, so PipsValue starts equal to PipsDefaultValue.
            PipsValueField = MobileThreadSafeFields.CreateMutable(this, pipsDefaultValue, OnPipsValueChangedCallback);

            PipsDefaultValue = pipsDefaultValue;
            // The value source is created for this symbol context and wrapped for thread-safe
            // binding. This view model owns it and disposes it.
            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(_symbolContext).ToThreadSafeViewModel();
            MaxPipsValue = maxPipsValue;
            MinPipsValue = minPipsValue;
        }

        public bool IsEnabled { get => IsEnabledField.Get(); set => IsEnabledField.Set(value); }
        public decimal PipsValue { get => PipsValueField.Get(); set => PipsValueField.Set(value); }

        public decimal? MaxPipsValue { get; }
        public decimal? MinPipsValue { get; }
        public decimal PipsDefaultValue { get; private set; }

        public IThreadSafeValueSourceViewModel<Domain.Symbols.DigitsInfo> DigitsInfoViewModel { get; }

        private void OnSymbolChanged()
        {
            // A change of symbol name resets the pips to the new default. A change that keeps the
            // same name leaves the current PipsValue as it is.
            if (_previousSymbolName == _symbolContext.Value.Name)
            {
                return;
            }

            _previousSymbolName = _symbolContext.Value.Name;
            var pipsDefaultValue = _pipsDefaultValueService.GetDefaultValue(_symbolContext);
            // OnPipsValueChanged is also called explicitly below, so subclasses are notified
            // whether or not the field reports a change for the new default.
            PipsValue = pipsDefaultValue;
            // PipsDefaultValue is a plain property, not a field-backed one, so its PropertyChanged
            // is raised by hand through OnPipsDefaultValueChanged.
            PipsDefaultValue = pipsDefaultValue;
            OnPipsValueChanged();
            OnPipsDefaultValueChanged();
        }

        private void OnPipsValueChangedCallback(decimal newPipsValue)
        {
            OnPipsValueChanged();
        }

        /// <summary>
        /// Toggling IsEnabled also re-raises PipsValue and calls the pips hook, so bindings and
        /// subclass logic that depend on the pips value refresh with the new enabled state.
        /// </summary>
        private void OnIsEnabledChangedCallback(bool latestValue)
        {
            RaisePropertyChanged(nameof(PipsValue));
            OnPipsValueChanged();
            OnIsEnabledChanged();
        }

        protected virtual void OnIsEnabledChanged()
        { }

        protected virtual void OnPipsValueChanged()
        { }

        protected void OnPipsDefaultValueChanged()
        {
            RaisePropertyChanged(nameof(PipsDefaultValue));
        }

        public override void Dispose()
        {
            // Unsubscribing first means no later symbol change can reach the fields after they are
            // disposed.
            _symbolContext.ValueChanged -= OnSymbolChanged;
            IsEnabledField.Dispose();
            PipsValueField.Dispose();
            DigitsInfoViewModel.Dispose();
            base.Dispose();
        }
    }
}
