/*
 * Wraps a cancel-order request as a trade command; all its behaviour comes from the TradeCommand
 * base and the given context.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Trading.Delete;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Cancels a pending order.
    /// </summary>
    public sealed class CancelOrderCommand : TradeCommand, ICancelOrderCommand
    {
        public CancelOrderCommand(TradeCommandContext context, string symbolName, ProtoCancelOrderReq request)
            : base(context, symbolName, request)
        {
        }
    }
}
