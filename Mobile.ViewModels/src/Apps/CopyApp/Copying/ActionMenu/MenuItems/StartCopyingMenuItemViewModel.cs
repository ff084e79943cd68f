/*
 * Visibility depends only on the follower having a strategy provider, not on its status, so this
 * item can show for any status. Its command pushes StartCopyingViewModel with the provider's Id
 * and the menu location, and passes no follower.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>
    /// Opens the start copying screen for the follower's strategy with no account chosen, so the
    /// strategy can be copied from another account.
    /// </summary>
    public sealed class StartCopyingMenuItemViewModel : FollowerActionMenuItemViewModelBase, IStartCopyingMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public StartCopyingMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.StartCopying;

        protected override bool CalculateIsVisible() => Follower.StrategyProvider != null;

        /// <summary>
        /// The command runs only while the cached visibility is true, meaning StrategyProvider was
        /// non-null at the last check; only then is its Id read here.
        /// </summary>
        protected override void Open() =>
            _navigationService.Push(typeof(StartCopyingViewModel), new StartCopyingViewModelParameters
            {
                StrategyProviderId = Follower.StrategyProvider.Id,
                ActionMenuLocation = ActionMenuLocation
            });
    }
}
