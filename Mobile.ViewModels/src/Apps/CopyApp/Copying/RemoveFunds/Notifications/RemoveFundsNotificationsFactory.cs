/*
 * Turns remove-funds outcomes and info-button taps into popup notifications. Each one is built
 * through the injected single-state popup factory from localized caption and body strings. Nothing
 * here shows a notification; every method only returns it to the caller.
 */
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications
{
    public class RemoveFundsNotificationsFactory : IRemoveFundsNotificationsFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public RemoveFundsNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        /// <summary>
        /// Only Success and InsufficientFunds get their own texts, and every other result maps to
        /// one generic error.
        /// </summary>
        public IPopupNotification CreateResultNotification(WithdrawInvestmentResult withdrawInvestmentResult,
                                                           string strategyProviderName,
                                                           long traderLogin,
                                                           string depositCurrency,
                                                           decimal amount)
        {
            switch (withdrawInvestmentResult)
            {
                case WithdrawInvestmentResult.Success:
                    return _popupNotificationFactory.CreateSuccess(MobileStrings.WithdrawalSuccessful,
                        string.Format(MobileStrings.TheRequestedAmountHasBeenWithdrawnFromYour_0_Account, traderLogin));
                case WithdrawInvestmentResult.InsufficientFunds:
                    return _popupNotificationFactory.CreateError(MobileStrings.RemoveFunds,
                        MobileStrings.PleaseInputValueLessThanOrEqualToAvailableForWithdrawalAmount);
                // Any WithdrawInvestmentResult value not listed above ends here, captioned
                // RemoveFunds with the generic error text.
                default:
                    return _popupNotificationFactory.CreateError(MobileStrings.RemoveFunds, MobileStrings.Error);
            }
        }

        /// <summary>
        /// The tooltip methods differ only in caption and body string; each builds an informational
        /// popup.
        /// </summary>
        public IPopupNotification CreatePerformanceFeeTooltipNotification()
        {
            return _popupNotificationFactory.CreateInformation(MobileStrings.Info, MobileStrings.Copy_PerformanceFeeInfoButton);
        }

        public IPopupNotification CreateManagementFeeTooltipNotification()
        {
            return _popupNotificationFactory.CreateInformation(MobileStrings.Info, MobileStrings.Copy_ManagementFeeInfoButton);
        }

        /// <summary>
        /// Unlike the other tooltips, this one is captioned RemoveFunds rather than Info.
        /// </summary>
        public IPopupNotification CreateRemoveFundsTooltipNotification()
        {
            return _popupNotificationFactory.CreateInformation(MobileStrings.RemoveFunds, MobileStrings.Copy_EquityInfoButton);
        }

        public IPopupNotification CreateDeactivateEquityStopLossTooltipNotification()
        {
            return _popupNotificationFactory.CreateInformation(MobileStrings.Info,
                MobileStrings.WhenYouStopFollowingAStrategyYourEquityStopLossWillBeRemoved);
        }
    }
}
