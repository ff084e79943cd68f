/*
 * Uses the same visibility rule as add funds: Active or Running. Its command pushes
 * RemoveFundsViewModel with a parameter that holds only the follower's Id and the menu location.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>Shown while the follower copies; opens the remove funds screen.</summary>
    public sealed class RemoveFundsMenuItemViewModel : FollowerActionMenuItemViewModelBase, IRemoveFundsMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public RemoveFundsMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.RemoveFunds;

        protected override bool CalculateIsVisible() => IsCopying;

        /// <summary>
        /// Follower.Id and ActionMenuLocation are read when the command runs, not at construction.
        /// </summary>
        protected override void Open() =>
            _navigationService.Push(typeof(RemoveFundsViewModel), new RemoveFundsViewModelParameter
            {
                FollowerId = Follower.Id,
                ActionMenuLocation = ActionMenuLocation
            });
    }
}
