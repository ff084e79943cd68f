/*
 * Builds a FollowerFormattedEquityValueSource for a follower from the shared parent account
 * repository, money formatter and equity value source factory. The returned source subscribes to
 * events in its constructor, so the caller releases it with Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
    [Export(instanceKind: InstanceKind.Singleton, "Copy", typeof(IFollowerFormattedEquityValueSourceFactory))]
    public class FollowerFormattedEquityValueSourceFactory : IFollowerFormattedEquityValueSourceFactory
    {
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public FollowerFormattedEquityValueSourceFactory(IParentAccountsRepository parentAccountsRepository,
            IMoneyFormatter moneyFormatter,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory)
        {
            _parentAccountsRepository = parentAccountsRepository;
            _moneyFormatter = moneyFormatter;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
        }

        /// <summary>
        /// Each call makes a new instance without caching. Two calls for the same follower
        /// therefore give separate sources, each requesting its own raw equity source.
        /// </summary>
        public IFollowerFormattedEquityValueSource Create(IFollower follower)
        {
            return new FollowerFormattedEquityValueSource(follower, _followerEquityValueSourceFactory, _parentAccountsRepository, _moneyFormatter);
        }
    }
}
