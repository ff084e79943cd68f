/*
 * Marker interface for the reverse command that is gated by a confirmation. It adds no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.ReversePosition
{
    public interface IReversePositionConfirmationCommand : IAsyncMobileCommand
    {
    }
}
