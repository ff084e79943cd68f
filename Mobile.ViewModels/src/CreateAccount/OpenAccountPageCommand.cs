/*
 * Navigation command that pushes the cross-broker create-account screen onto the navigation stack,
 * identifying that screen by its view model interface type.
 */
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount
{
    public class OpenAccountPageCommand : NavigationCommandBase, IOpenAccountPageCommand
    {
        /// <summary>
        /// Both dependencies go straight to the base, which exposes NavigationService.
        /// </summary>
        public OpenAccountPageCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : base(uiBackStackMainThreadEventSource, navigationService)
        {
        }

        protected override void ExecuteNavigation()
        {
            NavigationService.Push(typeof(ICreateCrossBrokerAccountViewModel));
        }
    }
}
