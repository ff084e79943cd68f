/*
 * Validates the EquityLevel of the set-equity-stop-loss view model against minimum and maximum
 * limits. The limits come from two value sources created for the follower supplied by
 * followerProvider. If either source is invalidated, the validator reports a rule change so that
 * the level is checked again against the new limits. A level is valid only when both limits are
 * known and minimum ≤ level ≤ maximum. Dispose unsubscribes from both sources before disposing
 * them.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    [Export(InstanceKind.Request, "Copy", typeof(ISetEquityStopLossViewModelValidator))]
    public class SetEquityStopLossViewModelValidator :
        MobileValidatorBase<ISetEquityStopLossViewModel>,
        ISetEquityStopLossViewModelValidator
    {
        /// <summary>
        /// Upper limit. While it has no value, EquityLevel reports no error at all.
        /// </summary>
        private readonly IMaxEquityStopLossValueSource _maxEquityStopLossValueSource;

        private readonly IMoneyFormatter _moneyFormatter;
        /// <summary>
        /// Lower limit. It is used both in the validity check and to pick the below-minimum
        /// message.
        /// </summary>
        private readonly IMinEquityStopLossValueSource _minEquityStopLossValueSource;

        public SetEquityStopLossViewModelValidator(IRepositoryItemProvider<IFollower> followerProvider,
            IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory,
            IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;

            _maxEquityStopLossValueSource = equityStopLossValueSourceFactory.
                CreateMaxEquityStopLossValueSource(followerProvider);

            // Both sources share one handler, so a change in either limit triggers revalidation.
            _maxEquityStopLossValueSource.Invalidated += OnEquityStopLossValueSourceInvalidated;

            _minEquityStopLossValueSource = equityStopLossValueSourceFactory.
                CreateMinEquityStopLossValueSourceForFollower(followerProvider);

            _minEquityStopLossValueSource.Invalidated += OnEquityStopLossValueSourceInvalidated;

            // Only the property name string matters here, so the rule is registered under
            // "EquityLevel".
            AddRule(nameof(SetEquityStopLossViewModel.EquityLevel), GetEquityLevelError);
        }

        private string GetEquityLevelError(ISetEquityStopLossViewModel viewModel)
        {
            // No error is shown while the maximum is unknown, even if the level is already below a
            // known minimum.
            if (_maxEquityStopLossValueSource.Value.HasValue == false)
                return null;
            
            bool equityLevelIsValid = IsEquityLevelValid(viewModel);

            if (equityLevelIsValid)
                return null;

            // Example with min 100 and max 1000: level 50 fails the validity check, 50 < 100 holds
            // and the minimum is known, so the below-minimum message is returned. Level 1500 fails
            // and 1500 < 100 is false, so it falls through to the maximum message.
            if (viewModel.EquityLevel < _minEquityStopLossValueSource.Value.GetValueOrDefault() && _minEquityStopLossValueSource.Value.HasValue)
                return GetEquityLevelSmallerThanMinEquityLevelError(viewModel);
            
            return GetEquityLevelBiggerThanMaxEquityLevelError(viewModel);
        }

        private bool IsEquityLevelValid(ISetEquityStopLossViewModel viewModel)
        {
            // The GetValueOrDefault comparison is combined with HasValue, so a missing limit never
            // counts as satisfied.
            bool equityLevelAboveMinimum = viewModel.EquityLevel >= _minEquityStopLossValueSource.Value.GetValueOrDefault() && _minEquityStopLossValueSource.Value.HasValue;
            bool equityLevelBelowMaximum = viewModel.EquityLevel <= _maxEquityStopLossValueSource.Value.GetValueOrDefault() && _maxEquityStopLossValueSource.Value.HasValue;

            return equityLevelAboveMinimum && equityLevelBelowMaximum;
        }

        private string GetEquityLevelSmallerThanMinEquityLevelError(ISetEquityStopLossViewModel viewModel)
        {
            string moneyFormatted =
                _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                    _minEquityStopLossValueSource.Value.Value,
                    viewModel.CurrencyNameViewModel?.Value,
                    viewModel.CurrencyDigitsViewModel?.Value ?? 0);
            
            return string.Format(MobileStrings.YouCantSetEquityStopLossIfYourEquityIsBelow_0_, moneyFormatted);
        }
        
        private string GetEquityLevelBiggerThanMaxEquityLevelError(ISetEquityStopLossViewModel viewModel)
        {
            // Only the precision is applied, with no currency prefix, and missing digits default
            // to 0.
            string moneyFormatted = _moneyFormatter.FormatWithPrecision(_maxEquityStopLossValueSource.Value.Value,
                viewModel.CurrencyDigitsViewModel?.Value ?? 0);

            return string.Format(MobileStrings.TheValueMustBeWithinTheRangeOfZeroTo_0, moneyFormatted);
        }

        private void OnEquityStopLossValueSourceInvalidated()
        {
            // Tells the base validator that the rules changed, so the EquityLevel error reflects
            // the updated limits.
            RaiseRulesChanged();
        }

        public void Dispose()
        {
            // Each source is unsubscribed before it is disposed, so a disposed source cannot call
            // back into this validator.
            _maxEquityStopLossValueSource.Invalidated -= OnEquityStopLossValueSourceInvalidated;
            _maxEquityStopLossValueSource.Dispose();

            _minEquityStopLossValueSource.Invalidated -= OnEquityStopLossValueSourceInvalidated;
            _minEquityStopLossValueSource.Dispose();
        }
    }
}
