/*
 * Validates the Amount entered on the start-copying screen against four rules, each returning null
 * when it passes or a localized message when it fails. Three rules treat a zero Amount as not yet
 * entered and skip it, and two of those also skip when AvailableFunds is unknown. Minimums come
 * from GetMinRequiredAmount, and money in messages is formatted in the selected account's deposit
 * currency with the model's AssetDigits precision.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    [Export(InstanceKind.PerInstance, @"Copy", typeof(IStartCopyingViewModelValidator))]
    public class StartCopyingViewModelValidator : MobileValidatorBase<IStartCopyingViewModel>, IStartCopyingViewModelValidator
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public StartCopyingViewModelValidator(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;

            // All four rules attach to Amount. AvailableFunds is registered as a dependent
            // property because two of these rules read it as well as Amount.
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountIsLessThenMaximumValue);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule(nameof(IStartCopyingViewModel.Amount), CheckThatAmountGreaterThanAvailableFunds);

            AddDependentProperty(nameof(IStartCopyingViewModel.AvailableFunds));
        }

        private string? CheckThatAmountGreaterThanMinRequired(IStartCopyingViewModel model)
        {
            if (model.Amount == decimal.Zero)
                return null;

            var minRequiredAmount = GetMinRequiredAmount(model);

            // Passes once Amount reaches the minimum. With no MinInvestmentInAccountCurrency and
            // AssetDigits 2, an Amount of 0.005 fails against 0.01, while 0.01 passes.
            if (model.Amount >= minRequiredAmount)
                return null;

            var accountDepositCurrency = model.SelectedAccountDepositCurrency;
            var formattedMinRequiredAmount = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                minRequiredAmount,
                accountDepositCurrency,
                model.AssetDigits);
            return string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, formattedMinRequiredAmount);
        }

        private string? CheckThatAmountGreaterThanAvailableFunds(IStartCopyingViewModel model)
        {
            if (model.Amount == decimal.Zero)
                return null;

            if (model.AvailableFunds == null)
                return null;

            // A negative AvailableFunds turns this check off. Otherwise an Amount of 150 against
            // funds of 100 fails, and 100 against 100 passes.
            if (model.AvailableFunds < decimal.Zero || model.Amount <= model.AvailableFunds)
                return null;

            var accountDepositCurrency = model.SelectedAccountDepositCurrency;
            var formattedAvailableFunds = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                model.AvailableFunds.Value,
                accountDepositCurrency,
                model.AssetDigits);
            return string.Format(
                MobileStrings.TheAmountMustBeLessOrEqualThan_0_,
                formattedAvailableFunds);
        }

        private string? CheckThatAvailableFundsGreaterThanMinimumRequired(IStartCopyingViewModel model)
        {
            if (model.Amount == decimal.Zero)
                return null;

            if (model.AvailableFunds == null)
                return null;

            var minRequiredAmount = GetMinRequiredAmount(model);

            // Fails however large Amount is when the funds themselves are below the minimum, for
            // example funds of 5 against a minimum of 10.
            if (model.AvailableFunds >= minRequiredAmount)
                return null;

            var accountDepositCurrency = model.SelectedAccountDepositCurrency;
            var formattedMinRequiredAmount = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                minRequiredAmount,
                accountDepositCurrency,
                model.AssetDigits);
            return string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, formattedMinRequiredAmount);
        }

        private static string? CheckThatAmountIsLessThenMaximumValue(IStartCopyingViewModel model)
        {
            // Unlike the other rules, this one also runs for a zero Amount. Any Amount at or above
            // the fixed bound gets the message.
            return model.Amount >= new decimal(21_474_836)
                ? MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue
                : null;
        }

        private static decimal GetMinRequiredAmount(IStartCopyingViewModel model)
        {
            // Falls back to one unit of the last asset digit: AssetDigits 2 gives 10^-2 = 0.01,
            // and AssetDigits 0 gives 1.
            return model.MinInvestmentInAccountCurrency ?? (decimal)Math.Pow(10, (double)(0 - model.AssetDigits));
        }
    }
}
