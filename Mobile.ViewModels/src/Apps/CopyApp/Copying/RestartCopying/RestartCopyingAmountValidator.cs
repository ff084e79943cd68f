/*
 * Validates the Amount field of the restart-copying view model with four rules registered in the
 * constructor. Each rule returns a localized message or NoError. The rules also read
 * AvailableFunds and MinInvestmentInAccountCurrency, which are registered as dependent properties
 * next to Amount. Messages format money through IMoneyFormatter using the view model's currency
 * name and digits.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// Restarting copies again, so the amount keeps the start rules: at least the strategy's
    /// minimum investment (one unit of the last currency digit when unknown), below the maximum,
    /// and within the available funds, which must themselves reach the minimum. A zero amount
    /// (nothing entered) shows no error.
    /// </summary>
    [Export(InstanceKind.Transient, "Copy", typeof(IRestartCopyingAmountValidator))]
    public class RestartCopyingAmountValidator : MobileValidatorBase<IRestartCopyingViewModel>, IRestartCopyingAmountValidator
    {
        /// <summary>
        /// Amounts equal to or above this limit fail: 21,474,836 itself is rejected, while
        /// 21,474,835.99 passes.
        /// </summary>
        private const decimal MaximumAmount = 21_474_836m;
        private readonly IMoneyFormatter _moneyFormatter;

        public RestartCopyingAmountValidator(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
            // All four rules are attached to Amount, so an error about available funds also
            // appears on the amount field.
            AddRule(nameof(IRestartCopyingViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
            AddRule(nameof(IRestartCopyingViewModel.Amount), CheckThatAmountIsLessThanMaximumValue);
            AddRule(nameof(IRestartCopyingViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule(nameof(IRestartCopyingViewModel.Amount), CheckThatAmountNotGreaterThanAvailableFunds);
            AddDependentProperty(nameof(IRestartCopyingViewModel.AvailableFunds));
            AddDependentProperty(nameof(IRestartCopyingViewModel.MinInvestmentInAccountCurrency));
        }

        private string CheckThatAmountGreaterThanMinRequired(IRestartCopyingViewModel model)
        {
            if (model.Amount == decimal.Zero)
            {
                return NoError;
            }

            // For example, with MinInvestmentInAccountCurrency 100, an amount of 99.99 fails and
            // 100 passes.
            var minRequired = GetMinRequiredAmount(model);
            return model.Amount >= minRequired
                ? NoError
                : string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, Format(model, minRequired));
        }

        private static string CheckThatAmountIsLessThanMaximumValue(IRestartCopyingViewModel model)
        {
            // Unlike the other rules, this one has no zero shortcut, but zero never reaches the
            // limit, so the outcome is the same.
            return model.Amount >= MaximumAmount ? MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue : NoError;
        }

        private string CheckThatAvailableFundsGreaterThanMinimumRequired(IRestartCopyingViewModel model)
        {
            // Unknown available funds are not treated as insufficient.
            if (model.Amount == decimal.Zero || model.AvailableFunds == null)
            {
                return NoError;
            }

            var minRequired = GetMinRequiredAmount(model);
            // Compares the funds, not the amount, to the minimum. Funds of 50 against a minimum of
            // 100 fail for any non-zero amount, even one below 50.
            return model.AvailableFunds >= minRequired
                ? NoError
                : string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, Format(model, minRequired));
        }

        private string CheckThatAmountNotGreaterThanAvailableFunds(IRestartCopyingViewModel model)
        {
            // Negative or unknown funds skip this rule. With funds of 200, an amount of 250 fails
            // and the message shows 200 as the limit.
            if (model.Amount == decimal.Zero || model.AvailableFunds == null || model.AvailableFunds < decimal.Zero ||
                model.Amount <= model.AvailableFunds)
            {
                return NoError;
            }

            return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, Format(model, model.AvailableFunds.Value));
        }

        private string Format(IRestartCopyingViewModel model, decimal value)
        {
            // Without a currency digits view model, 0 decimals are used.
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(value, model.CurrencyNameViewModel?.Value, model.CurrencyDigitsViewModel?.Value ?? 0);
        }

        private static decimal GetMinRequiredAmount(IRestartCopyingViewModel model)
        {
            // With 2 currency digits the fallback is 10^-2 = 0.01; with no digits view model it is
            // 10^0 = 1.
            return model.MinInvestmentInAccountCurrency ?? (decimal)Math.Pow(10, -(model.CurrencyDigitsViewModel?.Value ?? 0));
        }
    }
}
