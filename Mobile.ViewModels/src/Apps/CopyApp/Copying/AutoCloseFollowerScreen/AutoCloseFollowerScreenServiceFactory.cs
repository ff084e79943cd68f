/*
 * Builds AutoCloseFollowerScreenService instances. The container supplies the shared navigation
 * service and account-switch event source, and the caller passes the per-screen settings, view
 * model and follower provider.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen
{
    [Export(InstanceKind.Transient, "Copy", typeof(IAutoCloseFollowerScreenServiceFactory))]
    public class AutoCloseFollowerScreenServiceFactory : IAutoCloseFollowerScreenServiceFactory
    {
        private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
        private readonly INavigationService _navigationService;

        public AutoCloseFollowerScreenServiceFactory(INavigationService navigationService,
            ITradingAccountSwitchedEventSource accountSwitchedEventSource)
        {
            _navigationService = navigationService;
            _accountSwitchedEventSource = accountSwitchedEventSource;
        }

        /// <summary>
        /// Each call returns a new service that is already subscribed and has already run its check
        /// once. The caller owns it and must Dispose it to remove its event handlers.
        /// </summary>
        public IAutoCloseFollowerScreenService Create(
            AutoCloseFollowerScreenSettings autoCloseFollowerScreenSetting,
            INavigatableViewModel screenViewModel, IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new AutoCloseFollowerScreenService(screenViewModel, followerProvider, _navigationService,
                autoCloseFollowerScreenSetting, _accountSwitchedEventSource);
        }
    }
}
