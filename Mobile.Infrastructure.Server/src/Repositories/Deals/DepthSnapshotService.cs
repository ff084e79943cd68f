/*
 * Attaches a depth snapshot to a deal by looking up the deal's snapshot id through the caching
 * snapshot service. The ReadyStatusWrapper base is built over that service.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Trade;
using Mobile.Infrastructure.Server.Deals;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    [Export]
    [ExportType(typeof(IDepthSnapshotService))]
    public sealed class DepthSnapshotService : ReadyStatusWrapper, IDepthSnapshotService
    {
        private readonly IDepthSnapshotServiceWithCashing _depthSnapshotServiceWithCashing;

        public DepthSnapshotService(IDepthSnapshotServiceWithCashing depthSnapshotServiceWithCashing)
            : base(depthSnapshotServiceWithCashing)
        {
            _depthSnapshotServiceWithCashing = depthSnapshotServiceWithCashing;
        }

        /// <summary>
        /// A deal with no snapshot id, or a failed lookup, leaves the deal untouched. Only a
        /// successful lookup calls UpdateDepthSnapshot with the fetched entity, and the caller's
        /// token is passed through to GetEntity.
        /// </summary>
        public async Task ReceiveAndApplyDepthSnapshot(IDeal newDeal, IPublicCancellationToken publicCancellationToken)
        {
            if (newDeal.DepthSnapshotId == null)
            {
                return;
            }

            var result = await _depthSnapshotServiceWithCashing.GetEntity(newDeal.DepthSnapshotId.Value, publicCancellationToken);

            if (result.Succeed == false)
            {
                return;
            }

            newDeal.UpdateDepthSnapshot(result.Entity);
        }
    }
}
