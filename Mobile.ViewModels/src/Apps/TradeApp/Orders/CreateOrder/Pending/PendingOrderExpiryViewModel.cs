/*
 * Holds the expiry date, time and on/off switch of a pending order form and keeps them in step
 * with a shared IOrderExpiryContext in both directions. Local edits go through thread-safe fields
 * whose change callbacks push the combined value into the context, and context events write back
 * into the same properties. Every date or time change also rebuilds the Duration value source, and
 * its invalidation reruns validation; turning expiry off drops Duration instead. The time-zone
 * label is a calculated field refreshed when the user's time offset changes, and Dispose detaches
 * every handler the constructor adds.
 */
using System;
using System.ComponentModel;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Time;
using Mobile.Domain.Traders;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    [Export(InstanceKind.Dependency, typeof(IPendingOrderExpiryViewModel))]
    public class PendingOrderExpiryViewModel : ViewModelWithValidation, IPendingOrderExpiryViewModel
    {
        /// <summary>
        /// Short name of the user's time offset, recomputed only when RefreshTimeOffset calls
        /// Refresh.
        /// </summary>
        private readonly ICalculatedField<string> _currentTimeZone;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IUserTimeService _userTimeService;

        /// <summary>
        /// Validation runs on every property change, so edits to Date or Time reach the validator
        /// rules at once. The fields are created before the context events are subscribed because
        /// those handlers write into the fields.
        /// </summary>
        public PendingOrderExpiryViewModel(
            IOrderExpiryContext orderExpiryContext,
            PendingOrderExpiryViewModelValidator modelValidator,
            IOrderValuesFactory orderValuesFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IUserTimeService userTimeService)
            : base(modelValidator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            OrderExpiryContext = orderExpiryContext;
            _orderValuesFactory = orderValuesFactory;
            _userTimeService = userTimeService;

            // The IsEnabled callback receives the new value, while the date and time callbacks
            // read the combined value back through ExpiryDateTime.
            IsEnabledField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsEnabledChanged);
            ExpirationDateField = MobileThreadSafeFields.CreateMutable<DateTime>(this, OnDateChanged);
            ExpirationTimeField = MobileThreadSafeFields.CreateMutable<TimeSpan>(this, OnTimeChanged);

            OrderExpiryContext.IsEnabledChanged += OnOrderExpiryContextIsEnabledChanged;
            OrderExpiryContext.ExpiryDateTimeChanged += OnOrderExpiryContextExpiryDateTimeChanged;

            _currentTimeZone = CalculatedFields.CreateCalculatedField<string>(
                this, nameof(CurrentTimeZone), () => _userTimeService.UserTimeOffset.GetShortOffsetName());

            _userTimeService.TimeOffsetChanged += RefreshTimeOffset;
        }

        public string CurrentTimeZone => _currentTimeZone.Value;

        public DateTime ExpiryDateTime
        {
            // Drops any time part stored in Date before adding Time, so a Date holding 09:00 with
            // a Time of 14:30 gives that day at 14:30, not 23:30.
            get => Date.Date + Time;
            set
            {
                // Each assignment goes through its own field, so the change callbacks run once for
                // the date and once for the time. Between the two, the context sees the new date
                // with the old time.
                Date = value.Date;
                Time = value.TimeOfDay;
                RaisePropertyChanged(nameof(ExpiryDateTime));
            }
        }

        public bool IsEnabled
        {
            get => IsEnabledField.Get();
            set => IsEnabledField.Set(value, nameof(IsEnabled));
        }

        protected readonly IMobileThreadSafeField<DateTime> ExpirationDateField;

        public DateTime Date
        {
            get => ExpirationDateField.Get();
            set => ExpirationDateField.Set(value, nameof(Date));
        }

        protected readonly IMobileThreadSafeField<TimeSpan> ExpirationTimeField;

        public TimeSpan Time
        {
            get => ExpirationTimeField.Get();
            set => ExpirationTimeField.Set(value, nameof(Time));
        }

        protected readonly IMobileThreadSafeField<bool> IsEnabledField;
        protected readonly IOrderExpiryContext OrderExpiryContext;

        private IThreadSafeValueSourceViewModel<string> _duration;

        public IThreadSafeValueSourceViewModel<string> Duration
        {
            get => _duration;
            private set
            {
                // Assigning the same instance again does nothing, so the current source is neither
                // disposed nor re-raised.
                if (_duration == value)
                {
                    return;
                }

                // Each source comes from UpdateDuration and is owned here, so the old one is
                // unhooked and disposed before it is replaced.
                if (_duration != null)
                {
                    _duration.ValueSourceInvalidated -= RefreshErrors;
                    _duration.Dispose();
                }

                _duration = value;

                if (_duration != null)
                {
                    // Rerun validation whenever the duration source reports it is stale.
                    _duration.ValueSourceInvalidated += RefreshErrors;
                }

                RaisePropertyChanged(nameof(Duration));
            }
        }

        private void RefreshTimeOffset()
        {
            _currentTimeZone.Refresh();
        }

        /// <summary>
        /// Cached and shared across instances so that each date or time change does not allocate
        /// new event args.
        /// </summary>
        private static readonly PropertyChangedEventArgs _expiryDateTimePropertyChangedEventArgs =
            new(nameof(ExpiryDateTime));

        /// <summary>
        /// Notifies first, then rebuilds Duration from the new combined value, then publishes that
        /// value to the context.
        /// </summary>
        private void OnTimeChanged()
        {
            RaisePropertyChanged(_expiryDateTimePropertyChangedEventArgs);
            UpdateDuration();
            OrderExpiryContext.ExpiryDateTime = ExpiryDateTime;
        }

        private void OnDateChanged()
        {
            RaisePropertyChanged(_expiryDateTimePropertyChangedEventArgs);
            UpdateDuration();
            OrderExpiryContext.ExpiryDateTime = ExpiryDateTime;
        }

        /// <summary>
        /// Enabling builds a fresh Duration for the current expiry, and disabling clears it. The
        /// flag is then mirrored into the context in either case.
        /// </summary>
        private void OnIsEnabledChanged(bool latestValue)
        {
            if (latestValue)
            {
                UpdateDuration();
            }
            else
            {
                Disable();
            }

            OrderExpiryContext.IsEnabled = IsEnabled;
        }

        private void Disable()
        {
            // Setting null disposes the current source through the setter, and RefreshErrors
            // reruns rules such as the validator's, which read IsEnabled.
            Duration = null;
            RefreshErrors();
        }

        private void UpdateDuration()
        {
            // Builds a new source on each call, and the Duration setter disposes the one it
            // replaces.
            Duration = _orderValuesFactory.CreateDurationValue(ExpiryDateTime).ToThreadSafeViewModel();
        }

        private void OnOrderExpiryContextIsEnabledChanged()
        {
            IsEnabled = OrderExpiryContext.IsEnabled;
        }

        private void OnOrderExpiryContextExpiryDateTimeChanged()
        {
            ExpiryDateTime = OrderExpiryContext.ExpiryDateTime;
        }

        /// <summary>
        /// Undoes every subscription made in the constructor and disposes the owned fields and the
        /// current Duration before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            OrderExpiryContext.IsEnabledChanged -= OnOrderExpiryContextIsEnabledChanged;
            OrderExpiryContext.ExpiryDateTimeChanged -= OnOrderExpiryContextExpiryDateTimeChanged;

            IsEnabledField.Dispose();
            ExpirationDateField.Dispose();
            ExpirationTimeField.Dispose();

            if (_duration != null)
            {
                _duration.ValueSourceInvalidated -= RefreshErrors;
                _duration.Dispose();
            }

            _userTimeService.TimeOffsetChanged -= RefreshTimeOffset;

            base.Dispose();
        }
    }
}
