/*
 * Builds popups for removing funds: a result popup from a withdraw result, and four parameterless
 * tooltip popups for the fees, for removing funds and for stop-loss deactivation.
 */
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.Notifications
{
    public interface IRemoveFundsNotificationsFactory
    {
        /// <summary>
        /// Unlike the add-funds result popup, this one also takes the trader login alongside the
        /// provider name, currency and amount.
        /// </summary>
        IPopupNotification CreateResultNotification(WithdrawInvestmentResult withdrawInvestmentResult,
                                                    string strategyProviderName,
                                                    long traderLogin,
                                                    string depositCurrency,
                                                    decimal amount);
        IPopupNotification CreatePerformanceFeeTooltipNotification();
        IPopupNotification CreateManagementFeeTooltipNotification();
        IPopupNotification CreateRemoveFundsTooltipNotification();
        IPopupNotification CreateDeactivateEquityStopLossTooltipNotification();
    }
}
