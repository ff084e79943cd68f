/*
 * Expiry editor for modifying a pending order. It is pre-filled from the original order's expiry
 * and tracks whether the user has changed it. On construction, an existing UTC expiry is converted
 * to the user's time and written into the shared expiry context, which also enables expiry; an
 * order without an expiry leaves the context untouched. A calculated HasChanges field is then
 * refreshed whenever the expiry date, time or enabled field changes, and it compares against the
 * original order in user time. Dispose releases that change source before the base cleanup.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.Validation;
using Mobile.Domain.Time;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    /// <summary>
    /// Registered as transient, so each resolution builds a new editor seeded from the current
    /// order.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IModifyOrderExpiryViewModel))]
    public sealed class ModifyOrderExpiryViewModel : PendingOrderExpiryViewModel, IModifyOrderExpiryViewModel
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderExpiryViewModel(IOrderExpiryContext orderExpiryContext,
            PendingOrderExpiryViewModelValidator modelValidator,
            IUserTimeOffsetService userTimeOffsetService,
            IOrderValuesFactory orderValuesFactory,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IUserTimeService userTimeService)
            : base(orderExpiryContext, modelValidator, orderValuesFactory, validationAdapterFactory, userTimeService)
        {
            _userTimeOffsetService = userTimeOffsetService;
            _pendingOrderContext = pendingOrderContext;

            // Runs before the calculated field and change source are created, so seeding the
            // context does not pass through them.
            SetExpirationDateAndTimeIfNeeded();

            _hasChanges = CalculatedFields.CreateCalculatedField(this,
                nameof(HasChanges),
                CalculateHasChanges,
                (() => HasChangesChanged.Raise()));

            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(), ExpirationDateField, ExpirationTimeField, IsEnabledField);
        }

        private IOrder OriginalOrder => _pendingOrderContext.Value;

        public bool HasChanges => _hasChanges.Value;

        public event Action? HasChangesChanged;

        private void SetExpirationDateAndTimeIfNeeded()
        {
            if (!OriginalOrder.ExpireDate.HasValue)
            {
                return;
            }

            // The stored expiry is UTC; the editor works in user time, so the value is converted
            // before it goes into the context.
            var utcExpirationDateTime = OriginalOrder.ExpireDate.Value;
            var userExpirationTime = _userTimeOffsetService.UtcToUserTime(utcExpirationDateTime);

            OrderExpiryContext.IsEnabled = true;
            OrderExpiryContext.ExpiryDateTime = userExpirationTime;
        }

        private bool CalculateHasChanges()
        {
            return WasIsEnabledChanged() || WereDateOrTimeChanged();
        }

        /// <summary>
        /// Expiry counts as previously enabled exactly when the original order has an ExpireDate.
        /// Example: for an order without an expiry where the user switches expiry on, false !=
        /// true, so this reports a change.
        /// </summary>
        private bool WasIsEnabledChanged()
        {
            var previousIsEnabled = OriginalOrder.ExpireDate != null;
            var currentIsEnabled = IsEnabled;

            return previousIsEnabled != currentIsEnabled;
        }

        /// <summary>
        /// Returns false when the original order has no expiry. In that case only the enabled
        /// toggle, through WasIsEnabledChanged, can register a change.
        /// </summary>
        private bool WereDateOrTimeChanged()
        {
            if (!OriginalOrder.ExpireDate.HasValue)
            {
                return false;
            }

            var originalUtcDateTime = OriginalOrder.ExpireDate.Value;
            // Uses the same conversion as the seeding step, so an untouched editor compares equal
            // on both date and time.
            var originalUserDateTime = _userTimeOffsetService.UtcToUserTime(originalUtcDateTime);
            var originalDate = originalUserDateTime.Date;
            var originalTime = originalUserDateTime.TimeOfDay;

            // Date and time are compared separately against the user-time parts of the original
            // expiry; a change to either one counts.
            return Date != originalDate || Time != originalTime;
        }

        public override void Dispose()
        {
            _whenAnyChangedEventSource.Dispose();

            base.Dispose();
        }
    }
}
