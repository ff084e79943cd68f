using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// No deal-by-id request is in the protocol, so the service never becomes ready and a request
    /// fails.
    /// </summary>
    public class DealByIdService : ReadyStatusProviderBase, IDealByIdService
    {
        public Task<GetEntityResult<IDeal>> GetEntity(long dealId, IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(new GetEntityResult<IDeal>(false, null));
        }
    }
}
