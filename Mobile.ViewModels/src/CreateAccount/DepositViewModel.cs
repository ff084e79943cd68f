/*
 * Keeps the deposit in a thread-safe mutable field whose change callback raises ValueChanged. The
 * value is validated by a nested rule set registered in the constructor.
 */
using System;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// The starting balance of a new demo account in the given currency, picked from a few predefined
    /// amounts or typed in; it must be positive.
    /// </summary>
    public class DepositViewModel : ViewModelWithValidation, IDepositViewModel
    {
        /// <summary>
        /// One static array is shared by all instances and returned itself as PredefinedValues, so
        /// it must be treated as read-only.
        /// </summary>
        private static readonly decimal[] DefaultPredefinedValues = { 1000m, 5000m, 10000m, 50000m, 100000m };

        private readonly IMobileThreadSafeField<decimal> _value;

        public DepositViewModel(string currency, IValidationAdapterFactory validationAdapterFactory)
            : base(new DepositValidator(), validationAdapterFactory)
        {
            Currency = currency;
            PredefinedValues = DefaultPredefinedValues;
            // The value starts at DefaultPredefinedValues[2], the third amount, which is 10000.
            _value = MobileThreadSafeFields.CreateMutable(this, DefaultPredefinedValues[2], OnValueChanged);
        }

        public event Action ValueChanged;

        public string Currency { get; }

        public decimal[] PredefinedValues { get; }

        public decimal Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        /// <summary>
        /// This is the callback given to the field when it was created; it forwards the change to
        /// ValueChanged.
        /// </summary>
        private void OnValueChanged()
        {
            ValueChanged.Raise();
        }

        public override void Dispose()
        {
            // The field is disposed before the base.
            _value.Dispose();
            base.Dispose();
        }

        private sealed class DepositValidator : MobileValidatorBase<IDepositViewModel>
        {
            public DepositValidator()
            {
                // Zero and negative amounts fail with the message asking for a value above zero,
                // while 0.01 passes.
                AddRule(nameof(IDepositViewModel.Value),
                    viewModel => viewModel.Value > 0
                        ? NoError
                        : MobileStrings.PleaseInputValueGreaterThan0);
            }
        }
    }
}
