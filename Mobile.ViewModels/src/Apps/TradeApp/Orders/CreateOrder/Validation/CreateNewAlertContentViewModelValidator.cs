/*
 * Checks a new price alert form by registering one rule on its spot price.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// A new price alert needs a price above zero.
    /// </summary>
    public class CreateNewAlertContentViewModelValidator : MobileValidatorBase<ICreateNewAlertContentViewModel>, ICreateNewAlertContentViewModelValidator
    {
        public CreateNewAlertContentViewModelValidator()
        {
            AddRule(nameof(ICreateNewAlertContentViewModel.SpotPrice), ValidateSpotPrice);
        }

        /// <summary>
        /// Zero and negative prices both fail, giving one message. Any positive amount passes.
        /// </summary>
        private string ValidateSpotPrice(ICreateNewAlertContentViewModel viewModel) =>
            viewModel.SpotPrice > decimal.Zero ? NoError : MobileStrings.PleaseInputValueGreaterThan0;

        /// <summary>
        /// No events are subscribed, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
