/*
 * Builds pending-order protections, handing each one the same trade command factory and trading
 * command service it received. Both methods return a new PendingOrderProtection on every call,
 * differing only in ProtectionType. The new object subscribes to the order's Updated in its
 * constructor, so the caller owns it and must dispose it.
 */
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Domain.Protection
{
    public class PendingOrderProtectionFactory : IPendingOrderProtectionFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public PendingOrderProtectionFactory(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public IPendingOrderProtection CreateStopLossProtection(IOrder order)
        {
            return new PendingOrderProtection(order, ProtectionType.StopLoss, _tradeCommandFactory, _tradingCommandService);
        }

        public IPendingOrderProtection CreateTakeProfitProtection(IOrder order)
        {
            return new PendingOrderProtection(order, ProtectionType.TakeProfit, _tradeCommandFactory, _tradingCommandService);
        }
    }
}
