/*
 * Single-rule validator for the modify pending order screen, shared through one static instance.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public class ModifyPendingOrderViewModelValidator : MobileValidatorBase<ModifyPendingOrderViewModel>
    {
        public static readonly ModifyPendingOrderViewModelValidator Instance = new ModifyPendingOrderViewModelValidator();

        private ModifyPendingOrderViewModelValidator()
        {
            AddRule(nameof(ModifyPendingOrderViewModel.LimitRange), LimitRangeIsValid);
        }

        /// <summary>
        /// Accepts 0 through 100 inclusive and returns null. Any other value, such as -1 or 101,
        /// returns the localized range message.
        /// </summary>
        private string? LimitRangeIsValid(ModifyPendingOrderViewModel viewModel)
        {
            return viewModel.LimitRange >= 0
                   && viewModel.LimitRange <= 100
                ? null
                : MobileStrings.PleaseSetAMarketRangeBetween0And100Pips;
        }
    }
}
