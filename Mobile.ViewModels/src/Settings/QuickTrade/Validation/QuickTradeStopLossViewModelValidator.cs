/*
 * Single-instance validator for stop loss protection. It checks PipsValue through the stop loss
 * pips range validator and skips the check whenever protection is disabled.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
	[Export(typeof(IQuickTradeStopLossViewModelValidator), InstanceKind.Single)]
	public class QuickTradeStopLossViewModelValidator : MobileValidatorBase<IProtectionViewModel>, IQuickTradeStopLossViewModelValidator
	{
		private readonly IQuickTradeStopLossPipsRangeValidator _pipRangeValidator;

		public QuickTradeStopLossViewModelValidator(IQuickTradeStopLossPipsRangeValidator pipRangeValidator)
		{
			_pipRangeValidator = pipRangeValidator;
			// Only PipsValue has a rule; other properties are not validated here.
			AddRule(nameof(IProtectionViewModel.PipsValue), ValidatePips);
		}
		private string ValidatePips(IProtectionViewModel viewModel)
		{
			if (!viewModel.IsEnabled)
				return null;

			var error = _pipRangeValidator.GetErrorFor(viewModel);
			// Null and empty errors both count as valid and are returned as null.
			if (!string.IsNullOrEmpty(error))
				return error;

			return null;
		}
	}
}
