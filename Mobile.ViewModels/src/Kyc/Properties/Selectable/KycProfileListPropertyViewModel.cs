/*
 * Binds a profile answer to a fixed list of options. The current selection lives in a thread-safe
 * field that starts from the value adapter's value, and each change of that field writes the
 * chosen option's value back through the adapter and raises the change notifications. The picker
 * command, built from the options and the current selection, assigns Selected, which marks the
 * property dirty before updating the field. Refresh re-reads the adapter without touching the
 * dirty flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    /// <summary>
    /// A profile field picked from a list: the selected option is the one whose value equals the profile's value, and
    /// a pick is written through to the profile. SelectCommand opens the picker.
    /// </summary>
    public class KycProfileListPropertyViewModel<TValue> : KycProfilePropertyViewModelBase<TValue>, IKycProfileListPropertyViewModel<TValue>
    {
        private readonly IKycProfileValueAdapter<TValue> _valueAdapter;
        private readonly IListOptionViewModelWithValue<TValue>[] _options;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<TValue>> _selected;
        /// <summary>
        /// Only the Selected setter sets this, so a reload through Refresh never makes the property
        /// dirty; nothing ever resets it to false.
        /// </summary>
        private bool _isDirty;

        public KycProfileListPropertyViewModel(Func<string> titleGetter, int? groupId, IKycProfileValueAdapter<TValue> valueAdapter,
            IListOptionViewModelWithValue<TValue>[] options, IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory)
            : base(titleGetter, groupId, valueAdapter, validator, validationAdapterFactory)
        {
            _valueAdapter = valueAdapter;
            _options = options;
            // The initial option is looked up from the profile value; a value with no matching
            // option leaves the selection null.
            _selected = MobileThreadSafeFields.CreateMutable(this, FindOption(_valueAdapter.Value), OnSelectedChanged);
            SelectCommand = pickerNavigationCommandFactory.Create<IListOptionViewModelWithValue<TValue>>(
                option => Selected = option, titleGetter, () => _options, () => _selected.Get());
            // Computed once from the errors of the initial value; later edits do not change it.
            IsDefaultValueValid = !GetErrors().HasAny;
        }

        public IEnumerable<IListOptionViewModel> Options => _options;

        public IListOptionViewModel Selected
        {
            get => _selected.Get();
            set
            {
                _isDirty = true;
                // A value that is not an option carrying a TValue becomes null, which clears the
                // selection and writes default(TValue) to the profile.
                _selected.Set(value as IListOptionViewModelWithValue<TValue>);
            }
        }

        /// <summary>
        /// With no selection this yields default(TValue), e.g. 0 for an int or null for a reference
        /// type.
        /// </summary>
        public TValue SelectedValue => _selected.Get() is { } option ? option.Value : default;

        public object SelectedObject => SelectedValue;

        public IMobileCommand SelectCommand { get; }

        public override bool IsDirty => _isDirty;

        public override bool IsDefaultValueValid { get; }

        public override void Refresh()
        {
            _selected.Set(FindOption(_valueAdapter.Value), nameof(Selected));
            RaisePropertyChanged(nameof(SelectedValue));
            RaisePropertyChanged(nameof(SelectedObject));
        }

        protected override string NameOfValueProperty() => nameof(SelectedValue);

        private IListOptionViewModelWithValue<TValue> FindOption(TValue value)
        {
            // A null profile value always maps to no selection. Otherwise the first option with an
            // equal value wins, so if two options share a value, the earlier one is selected.
            return value == null ? null : _options.FirstOrDefault(o => Equals(o.Value, value));
        }

        private void OnSelectedChanged(IListOptionViewModelWithValue<TValue> latest)
        {
            // The adapter is written first, so listeners notified below read the profile already
            // updated.
            _valueAdapter.Value = latest != null ? latest.Value : default;
            RaisePropertyChanged(nameof(SelectedValue));
            RaisePropertyChanged(nameof(SelectedObject));
            SetValueChanged();
            RaiseChanged();
        }

        public override void Dispose()
        {
            SelectCommand.Dispose();
            _selected.Dispose();
            // The options are disposed together with this property.
            _options.DisposeAll();
            base.Dispose();
        }
    }
}
