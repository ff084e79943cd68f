/*
 * Validation rules for the expiry view model that depend on a shared expiry validator which may
 * not be ready yet. Until it is ready, Date carries only a rule that reports an invalid date. Once
 * it becomes ready, real Date and Time rules are added a single time, and the readiness rule stays
 * but returns no error.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    [Export(InstanceKind.Singleton, typeof(PendingOrderExpiryViewModelValidator))]
    public class PendingOrderExpiryViewModelValidator : MobileValidatorBase<PendingOrderExpiryViewModel>
    {
        private readonly IPendingOrderExpiryValidator _pendingOrderExpiryValidator;

        public PendingOrderExpiryViewModelValidator(IPendingOrderExpiryValidator pendingOrderExpiryValidator)
        {
            _pendingOrderExpiryValidator = pendingOrderExpiryValidator;

            // Added first and never removed, so Date fails validation for as long as the expiry
            // validator is not ready.
            AddRule(nameof(PendingOrderExpiryViewModel.Date), ValidateValidatorReady);

            _pendingOrderExpiryValidator.IsReadyChanged += PendingOrderExpiryValidatorIsReadyChanged;

            // Readiness that was reached before this subscription raises no event, so the handler
            // is called directly.
            if (_pendingOrderExpiryValidator.IsReady)
            {
                PendingOrderExpiryValidatorIsReadyChanged();
            }
        }

        private void PendingOrderExpiryValidatorIsReadyChanged()
        {
            AddRule(nameof(PendingOrderExpiryViewModel.Date), ValidateDate);
            AddRule(nameof(PendingOrderExpiryViewModel.Time), ValidateTime);

            // Unsubscribing after the first run keeps the Date and Time rules from being added
            // more than once.
            _pendingOrderExpiryValidator.IsReadyChanged -= PendingOrderExpiryValidatorIsReadyChanged;
        }

        private string? ValidateValidatorReady(PendingOrderExpiryViewModel viewmodel)
        {
            if (!_pendingOrderExpiryValidator.IsReady)
            {
                return MobileStrings.OrderWindow_PleaseEnterAValidDate;
            }

            return null;
        }

        private string? ValidateDate(PendingOrderExpiryViewModel viewModel)
        {
            // IsEnabled is passed along with the value so the shared validator decides how a
            // disabled expiry is treated.
            return _pendingOrderExpiryValidator.ValidateDate(viewModel.IsEnabled, viewModel.Date);
        }

        private string? ValidateTime(PendingOrderExpiryViewModel viewModel)
        {
            return _pendingOrderExpiryValidator.ValidateTime(viewModel.IsEnabled, viewModel.Date, viewModel.Time);
        }
    }
}
