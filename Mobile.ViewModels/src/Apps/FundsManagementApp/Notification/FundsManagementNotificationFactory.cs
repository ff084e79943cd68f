/*
 * Chooses the popup shown after a demo deposit or withdrawal request. A failed request gets the
 * generic error popup. A successful one gets a success popup naming the current account's
 * environment type.
 */
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [Export(InstanceKind.Singleton, typeof(IFundsManagementNotificationFactory))]
    public sealed class FundsManagementNotificationFactory : IFundsManagementNotificationFactory
    {
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public FundsManagementNotificationFactory(IPopupNotificationService popupNotificationService, ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _popupNotificationService = popupNotificationService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        /// <summary>
        /// The environment type is read at call time, so it reflects the account info current when
        /// the result arrives.
        /// </summary>
        public IPopupNotification CreateDemoWithdrawalNotification(bool isSuccess)
        {
            if (!isSuccess)
            {
                return new ErrorWeApologizeForTheInconvenienceNotification(_popupNotificationService);
            }

            return new WithdrawalSuccessDemoResultNotification(_popupNotificationService, _tradingAccountInfoRepository.TradingAccountInfo.Type);
        }

        /// <summary>
        /// Called by the deposit view model with the boolean returned by its deposit request; false
        /// yields the error popup, true the deposit success popup.
        /// </summary>
        public IPopupNotification CreateDemoDepositNotification(bool isSuccess)
        {
            if (!isSuccess)
            {
                return new ErrorWeApologizeForTheInconvenienceNotification(_popupNotificationService);
            }

            return new DepositSuccessDemoResultNotification(_popupNotificationService, _tradingAccountInfoRepository.TradingAccountInfo.Type);
        }
    }
}
