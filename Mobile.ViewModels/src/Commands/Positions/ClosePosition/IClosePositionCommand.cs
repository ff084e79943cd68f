/*
 * Marker interface for an async command that closes a position. It adds no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.ClosePosition
{
    public interface IClosePositionCommand : IAsyncMobileCommand
    {
    }
}
