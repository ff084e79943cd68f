/*
 * Combines a follower provider and a decimal amount value source into an
 * equity-stop-loss-deactivation-required value source.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public interface IEquityStopLossDeactivationRequiredValueSourceFactory
    {
        IEquityStopLossDeactivationRequiredValueSource Create(IRepositoryItemProvider<IFollower> followerProvider,
                                                              IValueSource<decimal> amountValueSource);
    }
}
