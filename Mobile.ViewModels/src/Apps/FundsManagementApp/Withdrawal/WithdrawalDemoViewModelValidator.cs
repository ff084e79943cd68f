/*
 * Validates the demo withdrawal form's amount and comment, with each rule returning a localized
 * message or null. The amount is checked against the account's available-for-withdrawal figure,
 * which is read from the provider each time the rule runs.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.Singleton, "FundsManagement", typeof(IWithdrawalDemoViewModelValidator))]
    public class WithdrawalDemoViewModelValidator : MobileValidatorBase<IWithdrawalDemoViewModel>, IWithdrawalDemoViewModelValidator
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IStringLimitValidator _stringLimitValidator;

        public WithdrawalDemoViewModelValidator(IAccountCalculatedInfoProvider accountCalculatedInfoProvider, IStringLimitValidator stringLimitValidator)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _stringLimitValidator = stringLimitValidator;

            AddRule(nameof(IWithdrawalDemoViewModel.Amount), ValidateAmount);
            AddRule(nameof(IWithdrawalDemoViewModel.Comment), ValidateComment);
        }

        /// <summary>
        /// Null is accepted; otherwise the amount must be positive and not above the available
        /// amount. Example: with 250 available, 0 fails the first check, 250 passes, and 250.01
        /// fails the second.
        /// </summary>
        private string? ValidateAmount(IWithdrawalDemoViewModel viewmodel)
        {
            if (!viewmodel.Amount.HasValue)
            {
                return null;
            }

            if (viewmodel.Amount.Value <= 0)
            {
                return MobileStrings.PleaseInputValueGreaterThan0;
            }

            // Read on every validation, so a later change in the available amount shows only after
            // the rule runs again.
            var availableForWithdrawal = _accountCalculatedInfoProvider.AvailableForWithdrawal;

            if (viewmodel.Amount.Value > availableForWithdrawal)
            {
                return MobileStrings.PleaseInputValueLessThanOrEqualToAvailableForWithdrawalAmount;
            }

            return null;
        }

        /// <summary>
        /// Uses the same string-limit check as the deposit form's comment and returns that
        /// validator's message.
        /// </summary>
        private string? ValidateComment(IWithdrawalDemoViewModel viewmodel)
        {
            if (_stringLimitValidator.HasError(viewmodel.Comment))
            {
                return _stringLimitValidator.ErrorMessage;
            }

            return null;
        }
    }
}
