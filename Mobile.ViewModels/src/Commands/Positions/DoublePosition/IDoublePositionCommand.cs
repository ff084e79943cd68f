/*
 * Marker interface for an async command that doubles a position. It adds no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.DoublePosition
{
    public interface IDoublePositionCommand : IAsyncMobileCommand
    {
    }
}
