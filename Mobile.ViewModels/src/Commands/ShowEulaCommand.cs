/*
 * Navigation command, created once per dependency, that opens the end-user licence agreement in
 * the browser. It passes true for both back-stack and user-interaction sensitivity to
 * NavigationCommandBase. The only work done here is the browser call in ExecuteNavigation.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.InstancePerDependency, typeof(IShowEulaCommand))]
    public sealed class ShowEulaCommand : NavigationCommandBase, IShowEulaCommand
    {
        private readonly IBrowserService _browserService;

        public ShowEulaCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService,
            IBrowserService browserService)
            : base(uiBackStackMainThreadEventSource, navigationService, isBackStackSensitive: true,
                isUserInteractionSensitive: true)
        {
            _browserService = browserService;
        }

        protected override void ExecuteNavigation()
        {
            // Opens a fixed address, with a localized string from MobileStrings as the second
            // argument.
            _browserService.OpenBrowser("https://www.eula-host.example/eula.mobile", MobileStrings.MirinexEula);
        }
    }
}
