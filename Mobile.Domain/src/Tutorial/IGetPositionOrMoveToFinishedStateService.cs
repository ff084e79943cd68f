/*
 * Returns a position for the tutorial through one cancellable asynchronous call.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Tutorial
{
    public interface IGetPositionOrMoveToFinishedStateService
    {
        Task<IPosition> GetPositionOrMoveToFinishedState(IPublicCancellationToken publicCancellationToken);
    }
}
