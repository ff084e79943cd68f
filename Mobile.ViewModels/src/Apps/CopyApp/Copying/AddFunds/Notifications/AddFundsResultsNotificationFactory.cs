/*
 * Turns the outcome of an add-funds deposit into a popup: a success message naming the strategy
 * provider, a not-enough-funds error carrying the amount and currency, or a generic error for any
 * other result. It also builds the amount tooltip, which stays until dismissed.
 */
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications
{
    public class AddFundsResultsNotificationFactory : IAddFundsResultsNotificationFactory
    {
        /// <summary>
        /// Protected, so derived factories can build further notifications with the same popup
        /// factory.
        /// </summary>
        protected readonly ISingleStatePopupNotificationFactory PopupNotificationFactory;

        public AddFundsResultsNotificationFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            PopupNotificationFactory = popupNotificationFactory;
        }

        public IPopupNotification CreateResultNotification(DepositInvestmentResult depositInvestmentResult,
                                                           string strategyProviderName,
                                                           string depositCurrency,
                                                           decimal amount)
        {
            // Uses plain string.Format with the current culture and no fixed precision. For
            // example, 100.5 and "USD" become "100.5 USD". Only the not-enough-funds message uses
            // this value.
            string formattedAmount = string.Format("{0} {1}", amount, depositCurrency);
            switch (depositInvestmentResult)
            {
                case DepositInvestmentResult.Success:
                    return PopupNotificationFactory.CreateSuccess(MobileStrings.DepositSuccessful,
                        string.Format(MobileStrings.TheRequestedAmountHasBeenDepositedToYour_0_Account, strategyProviderName));
                case DepositInvestmentResult.NotEnoughFunds:
                    return PopupNotificationFactory.CreateError(MobileStrings.AddFunds,
                        string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, formattedAmount));
                // Every other result value, including ones added to the enum later, falls back to
                // the generic error text.
                default:
                    return PopupNotificationFactory.CreateError(MobileStrings.AddFunds, MobileStrings.Error);
            }
        }

        public IPopupNotification CreateAmountTooltipNotification()
        {
            return PopupNotificationFactory.CreateInformationWhichStaysUntilDismissedManually(MobileStrings.Amount,
                MobileStrings.Copy_AmountTooltipNotification_TheAmountOfFundsThatWillBeAllocatedFromSelectedAccountToCopyThisStrategy);
        }
    }
}
