/*
 * Copies the balance from the trading-account-info repository into the current linked account
 * whenever the repository's info raises Updated. It subscribes in the constructor and unsubscribes
 * in Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.CId.EmailAlerts;
using System;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(IBalanceSyncService))]
    public class BalanceSyncService : IBalanceSyncService, IDisposable
    {
        readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BalanceSyncService(ITradingAccountInfoRepository tradingAccountInfoRepository, ICurrentLinkedAccountProvider currentLinkedAccountProvider)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += UpdateBalance;
        }

        /// <summary>
        /// The update applies only when the linked account's TraderLogin equals the info's Login.
        /// With no current linked account, the left side is null, and the second ?. skips the call.
        /// UpdateBalanceIfNeeded receives both balance and BalanceVersion, so it decides whether to
        /// apply them.
        /// </summary>
        private void UpdateBalance()
        {
            if (_currentLinkedAccountProvider.CurrentLinkedAccount.Value?.TraderLogin == _tradingAccountInfoRepository.TradingAccountInfo.Login)
            {
                _currentLinkedAccountProvider.CurrentLinkedAccount.Value?.UpdateBalanceIfNeeded(_tradingAccountInfoRepository.TradingAccountInfo.Balance,
                    _tradingAccountInfoRepository.TradingAccountInfo.BalanceVersion);
            }
        }

        /// <summary>
        /// Removes the handler from whatever object TradingAccountInfo returns at the time of this
        /// call.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= UpdateBalance;
        }
    }
}
