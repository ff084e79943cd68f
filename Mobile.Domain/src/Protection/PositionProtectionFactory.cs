/*
 * Builds position protections. A stop loss request gives a StopLossPositionProtection, which also
 * implements IStopLossPositionProtection; a take profit request gives a
 * TakeProfitPositionProtection. Every call creates a new object that subscribes to the position's
 * Updated, so several protections of one position can exist at once. Each caller must dispose its
 * own.
 */
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Protection.TakeProfit;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Protection
{
    public class PositionProtectionFactory : IPositionProtectionFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public PositionProtectionFactory(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public IPositionProtection CreateStopLossProtection(IPosition position)
        {
            return new StopLossPositionProtection(position, _tradeCommandFactory, _tradingCommandService);
        }

        public IPositionProtection CreateTakeProfitProtection(IPosition position)
        {
            return new TakeProfitPositionProtection(position, _tradeCommandFactory, _tradingCommandService);
        }
    }
}
