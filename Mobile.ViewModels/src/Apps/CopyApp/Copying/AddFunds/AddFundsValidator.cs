/*
 * Validates the add-funds form. The constructor registers four rules on Amount and one on
 * Follower; each rule returns null when the model passes or a localized message when it fails.
 * Three Amount rules format their limit with the currency digit count, and that count also sets
 * the smallest allowed amount through GetMinRequiredAmount. AvailableFunds is registered as a
 * dependent property because two Amount rules read it.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    [Export(InstanceKind.Transient, "Copy", typeof(IAddFundsValidator))]
    public class AddFundsValidator : MobileValidatorBase<IAddFundsViewModel>, IAddFundsValidator
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public AddFundsValidator(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
            AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountGreaterThanMinRequired);
            AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountIsLessThenMaximumValue);
            AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule(nameof(IAddFundsViewModel.Amount), CheckThatAmountGreaterThanAvailableFunds);
            AddRule(nameof(IAddFundsViewModel.Follower), CheckFollowerStatus);
            AddDependentProperty(nameof(IAddFundsViewModel.AvailableFunds));
        }

        private string CheckThatAmountGreaterThanMinRequired(IAddFundsViewModel model)
        {
            // A zero amount passes here and in both funds rules, so an untouched field shows no
            // minimum or funds error.
            if (model.Amount == decimal.Zero) return null;
            var minRequired = GetMinRequiredAmount(model);
            if (model.Amount >= minRequired) return null;

            var amountDisplay = _moneyFormatter.FormatWithPrecision(minRequired,
                model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, amountDisplay);
        }

        private string CheckThatAmountGreaterThanAvailableFunds(IAddFundsViewModel model)
        {
            if (model.Amount == decimal.Zero) return null;
            if (model.AvailableFunds == null) return null;
            // Unknown or negative available funds lift the upper bound. Otherwise an amount of 50
            // with funds of 40 fails, and the message shows 40.
            if (model.AvailableFunds < 0 || model.Amount <= model.AvailableFunds) return null;
            var amountDisplay = _moneyFormatter.FormatWithPrecision(model.AvailableFunds.Value,
                model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, amountDisplay);
        }

        private string CheckThatAvailableFundsGreaterThanMinimumRequired(IAddFundsViewModel model)
        {
            if (model.Amount == decimal.Zero) return null;
            if (model.AvailableFunds == null) return null;
            var minRequired = GetMinRequiredAmount(model);
            // Fails when the funds themselves are below the smallest unit, e.g. funds of 0.005
            // with two currency digits, since no valid amount could then be added.
            if (model.AvailableFunds >= minRequired) return null;
            var amountDisplay =
                _moneyFormatter.FormatWithPrecision(minRequired, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, amountDisplay);
        }

        private static string CheckThatAmountIsLessThenMaximumValue(IAddFundsViewModel model)
        {
            // Rejects amounts at or above this fixed limit, whatever the currency digits or funds.
            return model.Amount >= 21474836
                ? LocalizedStrings.MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue
                : null;
        }

        private static decimal GetMinRequiredAmount(IAddFundsViewModel model)
        {
            // The smallest unit for the currency is 10 to the power of minus the digit count: 2
            // digits give 0.01, and a missing digit count is treated as 0 digits, giving 1.
            // Math.Pow returns a double, which is cast to decimal here.
            return (decimal)Math.Pow(10, -(model.CurrencyDigitsViewModel?.Value ?? 0));
        }

        private static string CheckFollowerStatus(IAddFundsViewModel model)
        {
            // Only the StoppedIfLossEquity status blocks the form; a null Follower passes.
            if (model.Follower?.FollowerStatus != Domain.Copy.Followers.FollowerStatus.StoppedIfLossEquity)
                return null;

            return LocalizedStrings.MobileStrings.CopyFollowingPendingStoppedErrorMessage;
        }
    }
}
