/*
 * Visible only when the status is Paused. It therefore never shows together with add funds or
 * remove funds, which need Active or Running. Its command pushes RestartCopyingViewModel with the
 * follower object and the location.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>Shown only for a paused follower; opens the restart screen.</summary>
    public sealed class RestartCopyingMenuItemViewModel : FollowerActionMenuItemViewModelBase, IRestartCopyingMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public RestartCopyingMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.RestartCopying;

        /// <summary>
        /// Any other status hides it, Active and Running included. When an update changes the
        /// status to Paused, the base raises IsVisibleChanged.
        /// </summary>
        protected override bool CalculateIsVisible() => Follower.FollowerStatus == FollowerStatus.Paused;

        protected override void Open() =>
            _navigationService.Push(typeof(RestartCopyingViewModel), new RestartCopyingViewModelParameter(Follower, ActionMenuLocation));
    }
}
