/*
 * Creates a fresh EquityStopLossDeactivationRequiredValueSource for each follower provider and
 * amount source it is given. It also passes along the one formatted-equity value source factory
 * that was injected through the constructor.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public sealed class EquityStopLossDeactivationRequiredValueSourceFactory : IEquityStopLossDeactivationRequiredValueSourceFactory
    {
        private readonly IFollowerFormattedEquityValueSourceFactory _equityValueSourceFactory;

        public EquityStopLossDeactivationRequiredValueSourceFactory(IFollowerFormattedEquityValueSourceFactory equityValueSourceFactory)
        {
            _equityValueSourceFactory = equityValueSourceFactory;
        }

        public IEquityStopLossDeactivationRequiredValueSource Create(IRepositoryItemProvider<IFollower> followerProvider,
            IValueSource<decimal> amountValueSource)
        {
            // There is no caching, so two calls with the same arguments yield two separate value
            // sources that share the same equity factory.
            return new EquityStopLossDeactivationRequiredValueSource(followerProvider, amountValueSource, _equityValueSourceFactory);
        }
    }
}
