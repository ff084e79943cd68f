using Core.Protobuf.Server.Common;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Modify;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// A limit, stop or stop-limit order (the order type tells which); it is done once the server accepted it.
    /// </summary>
    public sealed class CreatePendingOrderCommand : CreateOrderCommand, ICreatePendingOrderCommand,
        ICreateLimitPendingOrderCommand, ICreateStopPendingOrderCommand, ICreateStopLimitPendingOrderCommand
    {
        public CreatePendingOrderCommand(TradeCommandContext context, string symbolName, ProtoNewOrderReq request,
            string methodName, OrderType orderType, TradeSide tradeSide, Size size)
            : base(context, symbolName, request, methodName, orderType, tradeSide, size)
        {
        }
    }
}
