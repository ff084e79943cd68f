/*
 * Asynchronous command contract for cancelling a pending order by double tap.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Orders
{
    public interface ICancelPendingOrderDoubleTapCommand : IAsyncMobileCommand
    {
    }
}
