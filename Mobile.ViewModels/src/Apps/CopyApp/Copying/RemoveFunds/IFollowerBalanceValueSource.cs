/*
 * Declares a memberless interface, implemented by the empty FollowerBalanceValueSource.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public interface IFollowerBalanceValueSource
    {
    }
}
