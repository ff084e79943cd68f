/*
 * Reports whether bonus transactions can be loaded: ready only when the system ready monitor is
 * ready and the trading account info has a broker or partner bonus value. The state is recomputed
 * on every account info update or system readiness change. It is also computed once in the
 * constructor, so it starts correct.
 */
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Bonuses;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    public class BonusTransactionReadyToLoadProvider : ReadyStatusProviderBase, IDomainObjectsReadyToLoadProvider<IBonusTransaction>
    {
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public BonusTransactionReadyToLoadProvider(ISystemReadyMonitor systemReadyMonitor, ITradingAccountInfoRepository tradingAccountInfoRepository) : base(ThreadKind.Main)
        {
            _systemReadyMonitor = systemReadyMonitor;
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
            _tradingAccountInfo.Updated += UpdateIsReady;
            _systemReadyMonitor.IsReadyChanged += UpdateIsReady;
            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Either bonus having a value, even zero, counts as loaded account info.
            var isTradingAccountInfoReady = _tradingAccountInfo.BonusFromBroker.HasValue || _tradingAccountInfo.BonusFromPartner.HasValue;
            IsReady = _systemReadyMonitor.IsReady && isTradingAccountInfoReady;
        }

        public void Dispose()
        {
            _tradingAccountInfo.Updated -= UpdateIsReady;
            _systemReadyMonitor.IsReadyChanged -= UpdateIsReady;
        }
    }
}
