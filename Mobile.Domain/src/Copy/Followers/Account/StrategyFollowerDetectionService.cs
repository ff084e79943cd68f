/*
 * Searches the follower repository for the first follower that has the given provider's ID and
 * whose parent is the given account; the parent test is delegated to the injected checking
 * service. The boolean method is only a null test over that search.
 */
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.Account
{
    /// <summary>Finds the follower that copies a provider from a given parent account.</summary>
    public sealed class StrategyFollowerDetectionService : IStrategyFollowerDetectionService
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public StrategyFollowerDetectionService(IFollowerRepository followerRepository, IParentAccountCheckingService parentAccountCheckingService)
        {
            _followerRepository = followerRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
        }

        public IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            // A missing argument gives null rather than an exception, so
            // IsStrategyIsFollowedFromAccount reports false for it.
            if (strategyProvider == null || account == null)
                return null;

            // A follower with no strategy provider yields a null ID and never matches. When
            // several followers match, the first in repository order wins.
            return _followerRepository.Followers.FirstOrDefault(follower =>
                follower.StrategyProvider?.Id == strategyProvider.Id &&
                _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }

        public bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            return FindFollowerForStrategyProvider(strategyProvider, account) != null;
        }
    }
}
