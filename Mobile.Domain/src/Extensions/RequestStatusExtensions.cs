/*
 * Awaits the FollowersRequestsAllowed status of a copy-requests status reader, unwrapping the
 * public cancellation token into its system token for WaitForStatus.
 */
namespace Mobile.Domain.Extensions
{
    using System.Threading.Tasks;

    using Mobile.Domain.Copy;

    using Core.Tools.Cancellation;

    public static class RequestStatusExtensions
    {
        public static Task FollowersRequestsAllowedAsync(this ICopyAvailableRequestsStatusReader statusReader, IPublicCancellationToken publicCancellationToken)
        {
            return statusReader.WaitForStatus(AvailableStatus.FollowersRequestsAllowed, publicCancellationToken.SystemThreadingToken);
        }
    }
}
