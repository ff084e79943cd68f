/*
 * Declares an empty class implementing the equally memberless IFollowerBalanceValueSource.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public class FollowerBalanceValueSource : IFollowerBalanceValueSource
    {
    }
}
