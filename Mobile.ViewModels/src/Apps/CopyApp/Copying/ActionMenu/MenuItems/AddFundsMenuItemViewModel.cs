/*
 * Visible only while IsCopying holds, that is, for an Active or Running follower. Its command
 * pushes AddFundsViewModel with a parameter that carries the follower object itself and the menu
 * location.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>Shown while the follower copies; opens the add funds screen.</summary>
    public sealed class AddFundsMenuItemViewModel : FollowerActionMenuItemViewModelBase, IAddFundsMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public AddFundsMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.AddFunds;

        /// <summary>
        /// The base re-evaluates this on every follower update.
        /// </summary>
        protected override bool CalculateIsVisible() => IsCopying;

        /// <summary>
        /// Passes the whole follower, whereas remove funds passes only its Id.
        /// </summary>
        protected override void Open() =>
            _navigationService.Push(typeof(AddFundsViewModel), new AddFundsViewModelParameter(Follower, ActionMenuLocation));
    }
}
