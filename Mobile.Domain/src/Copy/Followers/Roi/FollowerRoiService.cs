using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Copy.Followers.Roi
{
    /// <summary>
    /// The all-time return of a follower's investment, from the server; ready with the request service.
    /// </summary>
    public class FollowerRoiService : ReadyStatusWrapper, IFollowerRoiService
    {
        private readonly IFollowerTimeWeightedRoiRequestService _requestService;

        public FollowerRoiService(IFollowerTimeWeightedRoiRequestService requestService) : base(requestService)
        {
            _requestService = requestService;
        }

        public Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            return _requestService.LoadAllTimeRoiAsync(follower, cancellationToken);
        }
    }
}
