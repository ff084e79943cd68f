/*
 * Validates the demo deposit form with one rule per property, each returning a localized error
 * message, or null when the value is acceptable.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.Singleton, "FundsManagement", typeof(IDepositDemoViewModelValidator))]
    public class DepositDemoViewModelValidator : MobileValidatorBase<IDepositDemoViewModel>, IDepositDemoViewModelValidator
    {
        private readonly IStringLimitValidator _stringLimitValidator;

        public DepositDemoViewModelValidator(IStringLimitValidator stringLimitValidator)
        {
            _stringLimitValidator = stringLimitValidator;

            AddRule(nameof(IDepositDemoViewModel.Amount), ValidateAmount);
            AddRule(nameof(IDepositDemoViewModel.Comment), ValidateComment);
        }

        /// <summary>
        /// An empty amount yields no error here; the view model's CanApply rejects it instead.
        /// Otherwise the amount must be above 0 and at most 99999999.99: 0 or -5 fail the first
        /// check, 100000000 fails the second, and 99999999.99 passes.
        /// </summary>
        private static string? ValidateAmount(IDepositDemoViewModel viewmodel)
        {
            if (!viewmodel.Amount.HasValue)
            {
                return null;
            }

            if (viewmodel.Amount.Value <= 0)
            {
                return MobileStrings.PleaseInputValueGreaterThan0;
            }

            const decimal maximumAmount = 99999999.99m;
            if (viewmodel.Amount.Value > maximumAmount)
            {
                return MobileStrings.PleaseInputValueLessThanOrEqualTo9999999999;
            }

            return null;
        }

        /// <summary>
        /// The limits come from the injected string-limit validator, whose own message is returned.
        /// </summary>
        private string? ValidateComment(IDepositDemoViewModel viewmodel)
        {
            if (_stringLimitValidator.HasError(viewmodel.Comment))
            {
                return _stringLimitValidator.ErrorMessage;
            }

            return null;
        }
    }
}
