/*
 * Creates a follower row view model from the follower, the deposit currency and its digit count.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface IFollowerViewModelFactory
    {
        IFollowerViewModel Create(IFollower follower, string depositCurrency, int depositCurrencyDigits);
    }
}
