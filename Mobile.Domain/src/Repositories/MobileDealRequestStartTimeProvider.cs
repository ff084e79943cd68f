using System;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Deals;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// Deals are requested from the registration of the current trading account on; ready with the account.
    /// </summary>
    public class MobileDealRequestStartTimeProvider : ReadyStatusWrapper, IDealRequestStartTimeProvider
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public MobileDealRequestStartTimeProvider(ITradingAccountInfoRepository tradingAccountInfoRepository) : base(tradingAccountInfoRepository)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        public DateTime GetDealRequestStartTime()
        {
            return _tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate;
        }
    }
}
