/*
 * Supplies the total margin calculation strategy that matches the account's configured calculation
 * type.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trading.Positions
{
    public class MarginCalculationStrategyProvider : IMarginCalculationStrategyProvider
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IMarginPerSymbolCalculationStrategyFactory _strategyFactory;

        public MarginCalculationStrategyProvider(ITradingAccountInfoRepository tradingAccountInfoRepository, IMarginPerSymbolCalculationStrategyFactory strategyFactory)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _strategyFactory = strategyFactory;
        }

        /// <summary>
        /// Evaluated on every access: the account info is read and the factory called again each
        /// time. A changed calculation type therefore takes effect on the next read, without
        /// rebuilding this provider.
        /// </summary>
        public IMarginCalculationStrategy Strategy => _strategyFactory.Create(_tradingAccountInfoRepository.TradingAccountInfo.TotalMarginCalculationType);
    }
}
