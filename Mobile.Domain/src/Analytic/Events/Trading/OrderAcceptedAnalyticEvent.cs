/*
 * Immutable analytic event implementing the logged-in and single-event markers. Its get-only
 * properties hold the symbol, volume, order type, method name, trader account, trade side, a
 * closing flag and the stop-loss and take-profit flags, all copied without checks.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Analytic.Events.Trading
{
    public class OrderAcceptedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
    {
        /// <summary>
        /// Fields match the submitted-order event one for one. Volume is a plain decimal with no
        /// sign or unit check, and the three booleans are independent of each other.
        /// </summary>
        public OrderAcceptedAnalyticEvent(
            string symbolName,
            decimal volume,
            string orderType,
            string methodName,
            ICIdTraderAccount account,
            TradeSide direction,
            bool isClosingOrder,
            bool hasStopLoss,
            bool hasTakeProfit)
        {
            SymbolName = symbolName;
            Volume = volume;
            OrderType = orderType;
            MethodName = methodName;
            Account = account;
            Direction = direction;
            IsClosingOrder = isClosingOrder;
            HasStopLoss = hasStopLoss;
            HasTakeProfit = hasTakeProfit;
        }

        public string SymbolName { get; }
        public decimal Volume { get; }
        public string OrderType { get; }
        public string MethodName { get; }
        public ICIdTraderAccount Account { get; }
        public TradeSide Direction { get; }
        public bool IsClosingOrder { get; }
        public bool HasStopLoss { get; }
        public bool HasTakeProfit { get; }
    }
}
