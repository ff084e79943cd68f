/*
 * Declares a ready-status service that fetches one deal by id, wrapped in a GetEntityResult, with
 * cancellation.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Deals
{
    public interface IDealByIdService : IReadyStatusProvider
    {
        Task<GetEntityResult<IDeal>> GetEntity(long dealId, IPublicCancellationToken cancellationToken);
    }
}
