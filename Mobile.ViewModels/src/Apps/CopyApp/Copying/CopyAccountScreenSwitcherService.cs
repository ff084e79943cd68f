/*
 * Looks up the account's follower of the strategy and picks the target screen type and its
 * parameter object from that follower's state. When the current view model already implements the
 * matching interface, the method returns false and changes nothing. Otherwise it closes the
 * current view model, pushes the target screen and returns true. After true, callers must stop
 * using the view model they passed in.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>
    /// The screen that puts money into a strategy depends on the chosen account: an account that
    /// does not follow the strategy starts copying, a paused follower restarts, a running one adds
    /// funds. When the current screen is not the one that fits, it closes and the fitting one opens
    /// for the same strategy, account and menu location.
    /// </summary>
    [Export(InstanceKind.Singleton, "Copy", typeof(ICopyAccountScreenSwitcherService))]
    public class CopyAccountScreenSwitcherService : ICopyAccountScreenSwitcherService
    {
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly INavigationService _navigationService;

        public CopyAccountScreenSwitcherService(IStrategyFollowerDetectionService strategyFollowerDetectionService,
            INavigationService navigationService)
        {
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
            _navigationService = navigationService;
        }

        public bool SwitchScreenIfNeeded(IStrategyProvider provider, ICIdTraderAccount account, INavigatableViewModel currentViewModel, ActionMenuLocation actionMenuLocation)
        {
            // A null result means the account does not follow this strategy yet.
            var follower = _strategyFollowerDetectionService.FindFollowerForStrategyProvider(provider, account);

            Type targetType;
            object parameter;
            if (follower == null)
            {
                // Matched by interface, so any start-copying view model counts as already fitting.
                if (currentViewModel is IStartCopyingViewModel)
                {
                    return false;
                }

                targetType = typeof(StartCopyingViewModel);
                // The new screen gets the strategy provider id and the account's plant,
                // environment and login, so it opens with the same account selected.
                parameter = new StartCopyingViewModelParameters
                {
                    StrategyProviderId = provider.Id,
                    SelectedAccountParameters = new ParentAccountParameters(account.PlantId, account.Environment, account.TraderLogin),
                    ActionMenuLocation = actionMenuLocation
                };
            }
            else if (follower.FollowerStatus == FollowerStatus.Paused)
            {
                if (currentViewModel is IRestartCopyingViewModel)
                {
                    return false;
                }

                targetType = typeof(RestartCopyingViewModel);
                parameter = new RestartCopyingViewModelParameter(follower, actionMenuLocation);
            }
            else
            {
                // Any status other than Paused ends here, including statuses beyond running.
                if (currentViewModel is IAddFundsViewModel)
                {
                    return false;
                }

                targetType = typeof(AddFundsViewModel);
                parameter = new AddFundsViewModelParameter(follower, actionMenuLocation);
            }

            // The current view model is disposed and closed before the new screen is pushed. The
            // caller therefore finds itself already disposed when this method returns true.
            _navigationService.TryDisposeAndClose(currentViewModel);
            _navigationService.Push(targetType, parameter);
            return true;
        }
    }
}
