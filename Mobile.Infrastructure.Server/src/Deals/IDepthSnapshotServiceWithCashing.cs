using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Deals
{
    public interface IDepthSnapshotServiceWithCashing : IReadyStatusProvider
    {
        /// <summary>
        /// A snapshot once loaded is kept, so asking again for its id sends nothing.
        /// </summary>
        Task<GetEntityResult<IDepthSnapshot>> GetEntity(long depthSnapshotId, IPublicCancellationToken cancellationToken);
    }
}
