/*
 * Same shape as the started repository, but holds the followers whose following has stopped.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IFollowingStoppedFollowerRepository : IReadyStatusProvider
    {
        IRepositoryItems<IFollower> Followers { get; }
    }
}
