/*
 * Test tool command that, when executed on the main thread, navigates to the reproduce-issues
 * screen.
 */
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    public class DroidShowAllFlagsCommand : MobileCommandBase, IShowAllFlagsCommand
    {
        private readonly INavigationService _navigationService;

        public DroidShowAllFlagsCommand(INavigationService navigationService)
            : base(true, false)
        {

            _navigationService = navigationService;
        }

        protected override void ExecuteForMainThread()
        {
            // Only the view model type is pushed; no arguments are passed to the target screen.
            this._navigationService.Push(typeof (ReproduceIssuesViewModel));
        }
    }
}
