/*
 * Uses the same IsCopying rule as the funds items: Active or Running. Its command pushes
 * SetEquityStopLossViewModel with a parameter object holding the follower's Id and the menu
 * location.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>Shown while the follower copies; opens the equity stop loss screen.</summary>
    public sealed class SetEquityStopLossMenuItemViewModel : FollowerActionMenuItemViewModelBase, ISetEquityStopLossMenuItemViewModel
    {
        private readonly INavigationService _navigationService;

        public SetEquityStopLossMenuItemViewModel(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
            : base(follower, actionMenuLocation, navigationCommandFactory)
        {
            _navigationService = navigationService;
        }

        public override string Caption => MobileStrings.SetEquityStopLoss;

        protected override bool CalculateIsVisible() => IsCopying;

        /// <summary>
        /// Like remove funds, only the Id travels to the screen, not the follower object. The
        /// values are read when the command runs.
        /// </summary>
        protected override void Open() =>
            _navigationService.Push(typeof(SetEquityStopLossViewModel), new SetEquityStopLossViewModelParameter
            {
                FollowerId = Follower.Id,
                ActionMenuLocation = ActionMenuLocation
            });
    }
}
