/*
 * Holds the display state shared by KYC profile fields: title, group, enabled flag, validation
 * error, and a warning. The warning shows while the adapter reports the stored value invalid and
 * the user has not edited it. The adapter's IsValidChanged drives HasWarnings, its
 * ValueUpdatedOnServer calls the derived Refresh, and the inherited ErrorsChanged refreshes
 * ErrorOrWarning and State. Derived classes call SetValueChanged and RaiseChanged on each edit,
 * and name the property whose errors are read.
 */
using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    /// <summary>
    /// Common part of a profile field. The server may mark the stored value invalid, which shows as a
    /// warning until the user changes the value.
    /// </summary>
    public abstract class KycProfilePropertyViewModelBase<TValue> : ViewModelWithValidation, IKycProfilePropertyViewModel
    {
        private readonly Func<string> _titleGetter;
        private readonly IKycProfileValueAdapter<TValue> _valueAdapter;
        private bool _isEnabled = true;
        /// <summary>
        /// Only ever goes from false to true. Once set, the adapter's validity flag stops producing
        /// warnings for the life of this view model.
        /// </summary>
        private bool _isValueChanged;

        protected KycProfilePropertyViewModelBase(Func<string> titleGetter, int? groupId, IKycProfileValueAdapter<TValue> valueAdapter,
            IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory, TitleStyle titleStyle = TitleStyle.Primary,
            ValidationMode validationMode = ValidationMode.OnPropertyChanged, bool isCommonPropertyDataProvider = false)
            : base(validator, validationAdapterFactory, validationMode)
        {
            _titleGetter = titleGetter;
            _valueAdapter = valueAdapter;
            GroupId = groupId;
            TitleStyle = titleStyle;
            IsCommonPropertyDataProvider = isCommonPropertyDataProvider;
            // Each of these three subscriptions is removed in Dispose. Without that, the adapter
            // would keep this view model reachable and keep calling Refresh on it.
            _valueAdapter.IsValidChanged += OnWarningsChanged;
            _valueAdapter.ValueUpdatedOnServer += Refresh;
            ErrorsChanged += OnErrorsOrWarningsChanged;
        }

        /// <summary>
        /// The title is fetched from the getter on every read, not stored.
        /// </summary>
        public string Title => _titleGetter();

        public TitleStyle TitleStyle { get; }

        public int? GroupId { get; }

        public bool IsCommonPropertyDataProvider { get; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        /// <summary>
        /// Example: the server flags the stored value invalid, so IsValid is false and HasWarnings
        /// is true. After the first edit HasWarnings stays false, whatever IsValid becomes.
        /// </summary>
        public bool HasWarnings => !_isValueChanged && !_valueAdapter.IsValid;

        public string ErrorOrWarning
        {
            get
            {
                // Only the validation error of the value property is read. An empty string becomes
                // null, so State can test for null alone; warnings surface through HasWarnings and
                // State, not here.
                var error = Errors[NameOfValueProperty()];
                return string.IsNullOrEmpty(error) ? null : error;
            }
        }

        /// <summary>
        /// An error outranks a warning, so a field with both a validation error and a server
        /// warning reports Error.
        /// </summary>
        public KycProfilePropertyViewModelState State =>
            ErrorOrWarning != null ? KycProfilePropertyViewModelState.Error :
            HasWarnings ? KycProfilePropertyViewModelState.Warning : KycProfilePropertyViewModelState.Normal;

        public abstract bool IsDirty { get; }

        public abstract bool IsDefaultValueValid { get; }

        public event Action Changed;

        public event Action HasWarningsChanged;

        public abstract void Refresh();

        protected abstract string NameOfValueProperty();

        /// <summary>
        /// The user has changed the value, so the server's verdict on the old one no longer applies.
        /// </summary>
        protected void SetValueChanged()
        {
            // The guard makes the warning notifications fire on the first edit only; later edits
            // return here without raising anything.
            if (_isValueChanged)
            {
                return;
            }
            _isValueChanged = true;
            OnWarningsChanged();
        }

        protected void RaiseChanged()
        {
            Changed.Raise();
        }

        private void OnWarningsChanged()
        {
            HasWarningsChanged.Raise();
            RaisePropertyChanged(nameof(HasWarnings));
            // State reads HasWarnings, so a warning change must also refresh the State and
            // ErrorOrWarning bindings.
            OnErrorsOrWarningsChanged();
        }

        private void OnErrorsOrWarningsChanged()
        {
            RaisePropertyChanged(nameof(ErrorOrWarning));
            RaisePropertyChanged(nameof(State));
        }

        public override void Dispose()
        {
            // Unsubscribes the same handlers the constructor attached, before the base disposes.
            ErrorsChanged -= OnErrorsOrWarningsChanged;
            _valueAdapter.IsValidChanged -= OnWarningsChanged;
            _valueAdapter.ValueUpdatedOnServer -= Refresh;
            base.Dispose();
        }
    }
}
