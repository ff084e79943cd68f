/*
 * Trade command for a close-position request that also keeps the channel, method name, position
 * and submitted size, and takes its symbol name from the position.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Closes a position, fully or partly, by a market order; it is done once that order is filled.
    /// </summary>
    public sealed class ClosePositionCommand : TradeCommand, IClosePositionCommand, IAffectingPositionVolumeCommand
    {
        public ClosePositionCommand(TradeCommandContext context, ProtoClosePositionReq request, string channel,
            string methodName, IPosition position, Size submittedSize)
            : base(context, position.SymbolName, request)
        {
            Channel = channel;
            MethodName = methodName;
            Position = position;
            SubmittedSize = submittedSize;
        }

        public string Channel { get; }

        public string MethodName { get; }

        public IPosition Position { get; }

        public Size SubmittedSize { get; }

        public event Action<IClosePositionCommand> OrderAccepted;

        protected override bool IsFinal(ProtoExecutionEvent executionEvent)
        {
            // Only an event whose order has the Accepted status keeps the command open; an event
            // without an order, or with any other status, ends it.
            return executionEvent.Order?.OrderStatus != ProtoOrderStatus.Accepted;
        }

        protected override void OnOrderAccepted()
        {
            OrderAccepted.Raise(this);
        }
    }
}
