/*
 * Creates follower providers bound to one item id each, all backed by the same follower
 * repository.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public class FollowerItemProviderFactory : IFollowerItemProviderFactory
    {
        private readonly IFollowerRepository _followerRepository;

        public FollowerItemProviderFactory(IFollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public IRepositoryItemProvider<IFollower> Create(long itemId)
        {
            // Each call returns a new provider, so callers that pass the same id still get
            // separate instances.
            return new RepositoryItemProvider<IFollower>(itemId, _followerRepository);
        }
    }
}
