/*
 * Builds popups for the add-funds flow. One reports a deposit result for a strategy provider name,
 * deposit currency and amount; the other is the parameterless amount tooltip.
 */
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications
{
    public interface IAddFundsResultsNotificationFactory
    {
        IPopupNotification CreateResultNotification(DepositInvestmentResult depositInvestmentResult,
                                                    string strategyProviderName,
                                                    string depositCurrency,
                                                    decimal amount);

        IPopupNotification CreateAmountTooltipNotification();
    }
}
