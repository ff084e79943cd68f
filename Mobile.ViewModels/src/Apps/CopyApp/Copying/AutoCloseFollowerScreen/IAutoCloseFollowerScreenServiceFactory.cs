/*
 * Creates an auto-close service for a navigatable screen from a setting, the screen's view model
 * and a provider for the follower being shown.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen
{
    /// <summary>
    /// The two settings differ only in whether missing strategy provider details count as well as a
    /// missing follower.
    /// </summary>
    public enum AutoCloseFollowerScreenSettings
    {
        CloseIfFollowerIsMissing,
        CloseIfFollowerAndStrategyProviderDetailsIsMissing
    }
    
    public interface IAutoCloseFollowerScreenServiceFactory
    {
        IAutoCloseFollowerScreenService Create(AutoCloseFollowerScreenSettings autoCloseFollowerScreenSetting,
                                               INavigatableViewModel screenViewModel,
                                               IRepositoryItemProvider<IFollower> followerProvider);
    }
}
