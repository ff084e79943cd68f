/*
 * Exposes logout as an asynchronous menu command. Both the enable check and the logout itself are
 * handed to the injected logout service.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application;
using Mobile.ViewModels.Commands.Async;


namespace Mobile.ViewModels.Apps.Menu.Items.Commands
{
    [Export(typeof (ILogoutCommand), InstanceKind.PerApplication)]
    public class LogoutCommand : AsyncMobileCommandBase, ILogoutCommand
    {
        private readonly ILogoutService _logoutService;

        public LogoutCommand(ILogoutService logoutService)
            : base()
        {
            _logoutService = logoutService;
        }

        /// <summary>
        /// Enablement mirrors the service's IsAllowed flag each time the base class asks for it.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            return _logoutService.IsAllowed;
        }

        protected override Task ExecuteForMainThread()
        {
            return _logoutService.LogoutAsync();
        }
    }
}
