/*
 * Takes a new deal and a cancellation token, and returns a task for receiving and applying that
 * deal's depth snapshot.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Deals
{
    public interface IDepthSnapshotService : IReadyStatusProvider
    {
        Task ReceiveAndApplyDepthSnapshot(IDeal newDeal, IPublicCancellationToken publicCancellationToken);
    }
}
