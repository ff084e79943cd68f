/*
 * Defines a navigation command that, when run, pushes the sort-strategy-providers dialog view
 * model onto the navigation service.
 */
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.Copy
{
    public class ShowSortStrategyProvidersDialogCommand : NavigationCommandBase, IShowSortStrategyProvidersDialogCommand
    {
        /// <summary>
        /// The two flags are handed unchanged to NavigationCommandBase, which decides what they
        /// mean.
        /// </summary>
        public ShowSortStrategyProvidersDialogCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService) : base(uiBackStackMainThreadEventSource, navigationService, true, false)
        {
        }

        protected override void ExecuteNavigation()
        {
            // A null parameter is passed, so the dialog view model is opened without any argument.
            NavigationService.Push(typeof(SortStrategyProvidersDialogFragmentViewModel), null);
        }
    }
}
