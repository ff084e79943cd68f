/*
 * Tells whether a follower is available, with separate checks for OAuth and non-OAuth builds.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface IFollowerAccountAvailabilityProvider
    {
        bool IsFollowerAvailableForNotOAuthBuild(IFollower follower);
        bool IsFollowerAvailableForOAuthBuild(IFollower follower);
    }
}
