/*
 * Validates the quick trade market range value through one shared instance.
 */
using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
	public class QuickTradeMarketRangeViewModelValidator : MobileValidatorBase<IQuickTradeMarketRangeViewModel>, IMarketRangeViewModelValidator
	{
		public static readonly QuickTradeMarketRangeViewModelValidator Instance = new QuickTradeMarketRangeViewModelValidator();

		protected QuickTradeMarketRangeViewModelValidator()
		{
			// The same check is bound to Value and to IsEnabled, so toggling IsEnabled revalidates
			// the value.
			AddRule("Value", ValidateValue);
			AddRule("IsEnabled", ValidateValue);
		}

		private string ValidateValue(IQuickTradeMarketRangeViewModel viewModel)
		{
			// A disabled range always passes.
			if (!viewModel.IsEnabled)
				return null;
			var flatMarketRange = viewModel.Value;

			if (flatMarketRange < 0)
			{
				return string.Format(LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0, 0);
			}

			// Scaled by a million and rejected above int.MaxValue. For example, 2147.49 becomes
			// 2147490000, which exceeds 2147483647, so it fails.
			var maxValue = flatMarketRange * (decimal)Math.Pow(10, 6);

			if (maxValue > int.MaxValue)
			{
				return LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValidValue;
			}

			return null;
		}
	}
}
