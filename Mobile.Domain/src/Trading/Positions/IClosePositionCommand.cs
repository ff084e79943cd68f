using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Sizes;
using System;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// A request that closes a position (fully or partly) by a market order on the other side.
    /// </summary>
    public interface IClosePositionCommand : ITradeCommand
    {
        string Channel { get; }
        string MethodName { get; }
        IPosition Position { get; }
        Size SubmittedSize { get; }

        event Action<IClosePositionCommand> OrderAccepted;
    }
}
