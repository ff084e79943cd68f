/*
 * Creates a repository item provider for a single follower, identified by id.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface IFollowerItemProviderFactory
    {
        IRepositoryItemProvider<IFollower> Create(long itemId);
    }
}
