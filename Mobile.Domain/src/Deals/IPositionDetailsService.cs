/*
 * Asynchronously loads a position's details by position id and returns them wrapped in a Result.
 * The load can be cancelled.
 */
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Trading.Orders;
using System.Threading.Tasks;

namespace Mobile.Domain.Deals
{
    public interface IPositionDetailsService
    {
        Task<Result<IPositionDetails>> GetPositionDetailsAsync(long positionId, IPublicCancellationToken publicCancellationToken);
    }
}
