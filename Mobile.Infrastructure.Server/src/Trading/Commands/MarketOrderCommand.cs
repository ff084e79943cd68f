using Core.Protobuf.Server.Common;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// A market order, for a new position or for the given one; it is done once the order is filled.
    /// </summary>
    public sealed class MarketOrderCommand : CreateOrderCommand, IMarketOrderCommand, IAffectingPositionVolumeCommand
    {
        public MarketOrderCommand(TradeCommandContext context, string symbolName, ProtoNewOrderReq request,
            string methodName, TradeSide tradeSide, Size size, IPosition position)
            : base(context, symbolName, request, methodName, OrderType.Market, tradeSide, size)
        {
            Position = position;
        }

        public IPosition Position { get; }

        protected override bool IsFinal(ProtoExecutionEvent executionEvent)
        {
            return executionEvent.Order?.OrderStatus != ProtoOrderStatus.Accepted;
        }
    }
}
