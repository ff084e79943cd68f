using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerRoiService : IReadyStatusProvider
    {
        /// <summary>Null when the ROI could not be loaded.</summary>
        Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
