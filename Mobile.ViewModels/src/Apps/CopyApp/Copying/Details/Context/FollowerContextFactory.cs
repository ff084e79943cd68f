/*
 * Waits for the follower repository to be ready, looks up a follower by id and wraps it in a
 * FollowerContext.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context
{
    [Export(InstanceKind.Transient, "Copy", typeof(IFollowerContextFactory))]
    public class FollowerContextFactory : IFollowerContextFactory
    {
        private readonly IFollowerRepository _followerRepository;

        public FollowerContextFactory(IFollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public async Task<IFollowerContext> CreateAsync(long followerId,
            IPublicCancellationToken cancellationToken)
        {
            await _followerRepository.ReadyAsync(cancellationToken);
            var follower = await _followerRepository.TryGetAsync(followerId);
            // Returns null when no follower has that id. Otherwise the caller owns the new context
            // and must Dispose it.
            return follower == null ? null : new FollowerContext(follower, _followerRepository);
        }
    }
}
