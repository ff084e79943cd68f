/*
 * Keeps the editable value of one profile field in a thread-safe field. The field's change
 * callback, OnValueChanged, writes the value through to the adapter and notifies listeners. User
 * edits come in through the Value setter, which marks the field dirty. Server updates come in
 * through Refresh, which reloads from the adapter without marking it dirty. Disposal releases the
 * field before the base drops its adapter subscriptions.
 */
using System;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    /// <summary>
    /// A field whose value is written through to the adapter on every change.
    /// </summary>
    public abstract class KycProfileEditablePropertyViewModel<TValue> : KycProfilePropertyViewModelBase<TValue>, IKycProfileEditablePropertyViewModel<TValue>
    {
        private readonly IKycProfileValueAdapter<TValue> _valueAdapter;
        private readonly IMobileThreadSafeField<TValue> _value;
        private bool _isDirty;

        protected KycProfileEditablePropertyViewModel(Func<string> titleGetter, int? groupId, IKycProfileValueAdapter<TValue> valueAdapter,
            IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory)
            : base(titleGetter, groupId, valueAdapter, validator, validationAdapterFactory)
        {
            _valueAdapter = valueAdapter;
            _value = MobileThreadSafeFields.CreateMutable<TValue>(this, _valueAdapter.Value, OnValueChanged);
            // Computed once from the validation errors of the starting adapter value, so later
            // edits never change it.
            IsDefaultValueValid = !GetErrors().HasAny;
        }

        public TValue Value
        {
            get => _value.Get();
            set
            {
                // _isDirty is set before storing and is never cleared, so typing the original
                // value back still leaves the field dirty.
                _isDirty = true;
                _value.Set(value);
            }
        }

        public override bool IsDirty => _isDirty;

        public override bool IsDefaultValueValid { get; }

        public override void Refresh()
        {
            // Stores the adapter's current value under the Value property name and leaves _isDirty
            // untouched, so a server update does not count as a user edit.
            _value.Set(_valueAdapter.Value, NameOfValueProperty());
        }

        protected override string NameOfValueProperty() => nameof(Value);

        private void OnValueChanged(TValue latestValue)
        {
            // The adapter is written first. SetValueChanged then clears the server warning on the
            // first edit, and only after that is Changed raised, so its handlers find both already
            // updated.
            _valueAdapter.Value = latestValue;
            SetValueChanged();
            RaiseChanged();
        }

        public override void Dispose()
        {
            // The value field is released before the base unsubscribes from the adapter.
            _value.Dispose();
            base.Dispose();
        }
    }
}
