/*
 * Creates signal deeplinks for orders and positions, with an IsAvailable flag alongside the
 * inherited ready status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Services.Deeplink
{
    public interface ISignalDeepLinkCreator : IReadyStatusProvider
    {
        bool IsAvailable { get; }

        string CreateForOrder(IOrder order);

        string CreateForPosition(IPositionForDeepLink position);
    }
}
