/*
 * A menu command that, when executed, asks the navigation service to push the UI tweak tools view
 * model without an argument.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.TestTools.UiTweakTools
{
    public class DroidShowUITweakToolsCommand : MobileCommandBase, IShowUITweakToolsCommand
    {
        private readonly INavigationService _navigationService;

        public DroidShowUITweakToolsCommand(INavigationService navigationService) : base(true, false)
        {
            _navigationService = navigationService;
        }

        protected override void ExecuteForMainThread()
        {
            // The push names a type, not an instance. DroidViewModelFactory maps this same type
            // key.
            _navigationService.Push(typeof(UiTweakToolsViewModel), null);
        }
    }
}
