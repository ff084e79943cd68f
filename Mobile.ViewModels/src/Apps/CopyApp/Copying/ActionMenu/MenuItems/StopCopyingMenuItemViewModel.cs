/*
 * Visible for Active, Running or Paused followers, so it shows alongside either the funds items or
 * restart. Its command pushes StopCopyingViewModel with the follower object set on the parameter.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>Shown for a copying or paused follower; opens the stop copying screen.</summary>
    public sealed class StopCopyingMenuItemViewModel : FollowerActionMenuItemViewModelBase, IStopCopyingMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public StopCopyingMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.Stop_Copying;

        /// <summary>
        /// Example: a Paused follower shows restart and stop but hides add funds, remove funds and
        /// equity stop loss. Any other status hides this item.
        /// </summary>
        protected override bool CalculateIsVisible() => IsCopying || Follower.FollowerStatus == FollowerStatus.Paused;

        protected override void Open() =>
            _navigationService.Push(typeof(StopCopyingViewModel), new StopCopyingViewModelParameter { Follower = Follower });
    }
}
