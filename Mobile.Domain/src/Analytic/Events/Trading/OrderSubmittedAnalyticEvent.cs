/*
 * Immutable analytic event implementing the logged-in and single-event markers. It holds the
 * symbol, volume, order type, method name, trader account, trade side, a closing flag and the
 * stop-loss and take-profit flags in get-only properties, stored as passed.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Analytic.Events.Trading
{
    public class OrderSubmittedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
    {
        /// <summary>
        /// The fields are identical to the accepted-order event. The account argument is stored
        /// without a null check, and hasStopLoss and hasTakeProfit may both be true or both false.
        /// </summary>
        public OrderSubmittedAnalyticEvent(string symbolName, 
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
