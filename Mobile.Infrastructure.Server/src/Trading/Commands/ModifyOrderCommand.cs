/*
 * Wraps an amend-order request as a trade command; all its behaviour comes from the TradeCommand
 * base and the given context.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Trading.Modify;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Changes a pending order.
    /// </summary>
    public sealed class ModifyOrderCommand : TradeCommand, IModifyOrderCommand
    {
        public ModifyOrderCommand(TradeCommandContext context, string symbolName, ProtoAmendOrderReq request)
            : base(context, symbolName, request)
        {
        }
    }
}
