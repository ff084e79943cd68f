/*
 * An editable date property for a profile form. The current date lives in a thread-safe field
 * seeded from the value adapter. Whenever that field changes, the handler writes the date back to
 * the adapter, recomputes the display text and marks the property changed. Validation errors stay
 * hidden until a caller assigns Value, while IsDefaultValueValid records at construction whether
 * the starting value passes the validator.
 */
using System;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    public class KycProfileDatePropertyViewModel : KycProfilePropertyViewModelBase<DateTime?>, IKycProfileDatePropertyViewModel
    {
        private readonly IMobileThreadSafeField<DateTime?> _value;
        private readonly IKycProfileValueAdapter<DateTime?> _valueAdapter;
        private bool _isDirty;
        private readonly string _nullValueHint;
        private readonly ICalculatedField<string> _textValue;

        public string TextValue => _textValue.Value;

        public KycProfileDatePropertyViewModel(
            [CanBeNull] object model,
            [NotNull] Func<string> titleGetter,
            int? groupId,
            [NotNull] IKycProfileValueAdapter<DateTime?> valueAdapter,
            [NotNull] IAbstractValidator validator,
            DateTime defaultDateTime,
            [CanBeNull] string nullValueHint,
            [NotNull] IValidationAdapterFactory validationAdapterFactory)
            : base(titleGetter, groupId, valueAdapter, validator, validationAdapterFactory, TitleStyle.Primary, ValidationMode.Always, false)
        {
            _valueAdapter = valueAdapter;
            DefaultValue = defaultDateTime;
            _nullValueHint = nullValueHint;
            _value = MobileThreadSafeFields.CreateMutable<DateTime?>(this, _valueAdapter.Value, OnValueChanged);
            // Must come after _valueAdapter is assigned, because creating the calculated field
            // calls CalculateTextValue at once, and that method reads the adapter.
            _textValue =  this.CreateCalculatedField(nameof(TextValue), CalculateTextValue);
            // Calls base.GetErrors to get past the override's dirty check, so the result reflects
            // the starting value even though nothing is dirty yet.
            IsDefaultValueValid = !base.GetErrors().HasAny;
        }

        /// <summary>
        /// Until Value has been assigned, an empty error set is reported, so a fresh form shows no
        /// date errors.
        /// </summary>
        protected override IErrors GetErrors() => _isDirty ? base.GetErrors() : Mobile.ViewModels.Validation.Errors.Empty();

        public DateTime DefaultValue { get; }

        public DateTime? Value
        {
            get => _value.Get();
            set
            {
                _isDirty = true;
                _value.Set(value);
            }
        }

        public override void Refresh()
        {
            // Reloads from the adapter without setting the dirty flag. The property name is passed
            // explicitly because CallerMemberName would otherwise supply "Refresh".
            _value.Set(_valueAdapter.Value, NameOfValueProperty());
        }

        public override bool IsDirty => _isDirty;
        public override bool IsDefaultValueValid { get; }

        private void OnValueChanged(DateTime? latestValue)
        {
            // The write-back must run before the text refresh, because CalculateTextValue reads
            // the adapter, not the field.
            _valueAdapter.Value = latestValue;
            _textValue.Refresh();
            SetValueChanged();
            RaiseChanged();
        }

        private string CalculateTextValue()
        {
            var d = _valueAdapter.Value;

            // A null date shows the hint instead, and the hint may itself be null.
            if (d == null)
                return _nullValueHint;

            // Day and month are zero-padded to two digits and the year is printed in full. In a
            // custom .NET format the '/' is replaced by the current culture's date separator.
            return $"{d.Value:dd/MM/yyyy}";
        }
        protected override string NameOfValueProperty() => nameof(Value);

        public override void Dispose()
        {
            _value.Dispose();
            base.Dispose();
        }
    }
}
