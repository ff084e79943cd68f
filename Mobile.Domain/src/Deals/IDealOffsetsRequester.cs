/*
 * Asynchronously requests the offsets of a deal by its id and returns them wrapped in a Result.
 * The request can be cancelled, and the type reports a ready status.
 */
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using System.Threading.Tasks;

namespace Mobile.Domain.Deals
{
    public interface IDealOffsetsRequester : IReadyStatusProvider
    {
        Task<Result<IDealOffsets>> RequestDealOffsetList(long dealId, IPublicCancellationToken publicCancellationToken);
    }
}
