/*
 * Abstract base for new-order commands. It takes the channel from the request and keeps the method
 * name, order type, side and size it is given. It works out the stop-loss and take-profit flags
 * from which request fields are set.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Sends a new order request; the order's data is what the request holds.
    /// </summary>
    public abstract class CreateOrderCommand : TradeCommand, ICreateOrderCommand
    {
        protected CreateOrderCommand(TradeCommandContext context, string symbolName, ProtoNewOrderReq request,
            string methodName, OrderType orderType, TradeSide tradeSide, Size size)
            : base(context, symbolName, request)
        {
            Channel = request.Channel;
            MethodName = methodName;
            OrderType = orderType;
            TradeSide = tradeSide;
            Size = size;
            // ShouldSerialize reports whether a field is set, so either an absolute or a relative
            // stop loss makes HasStopLoss true; take profit works the same way on the next line.
            HasStopLoss = request.ShouldSerializeStopLoss() || request.ShouldSerializeRelativeStopLoss();
            HasTakeProfit = request.ShouldSerializeTakeProfit() || request.ShouldSerializeRelativeTakeProfit();
        }

        public string Channel { get; }

        public string MethodName { get; }

        public OrderType OrderType { get; }

        public TradeSide TradeSide { get; }

        public Size Size { get; }

        public bool HasStopLoss { get; }

        public bool HasTakeProfit { get; }

        public event Action<ICreateOrderCommand> OrderAccepted;

        protected override void OnOrderAccepted()
        {
            OrderAccepted.Raise(this);
        }
    }
}
