using Core.Protobuf.Server.Common;
using Mobile.Domain.Trading.Modify;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Changes the stop loss and take profit of a position.
    /// </summary>
    public sealed class ModifyPositionCommand : TradeCommand, IModifyPositionCommand
    {
        public ModifyPositionCommand(TradeCommandContext context, string symbolName, ProtoAmendPositionSLTPReq request)
            : base(context, symbolName, request)
        {
        }

        public bool IsStopLossChanged { get; init; }

        public bool IsTakeProfitChanged { get; init; }
    }
}
