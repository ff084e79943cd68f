/*
 * ShowAndStopNavigation starts a logout without awaiting it, pushes a newly created
 * not-allowed-in-location dialog, and then locks the navigation state. The lock is set after the
 * push, so the dialog is pushed while navigation is still unlocked.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Application;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.NotAllowedInLocation
{
    [Export(typeof(INotAllowedInLocationDialogService), InstanceKind.SingleInstance)]
    public sealed class NotAllowedInLocationDialogService : INotAllowedInLocationDialogService
    {
        private readonly ILogoutService _logoutService;
        private readonly IFactory<INotAllowedInLocationDialogViewModel> _notAllowedInLocationDialogViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly INavigationState _navigationState;

        public NotAllowedInLocationDialogService(INavigationService navigationService, INavigationState navigationState, IFactory<INotAllowedInLocationDialogViewModel> notAllowedInLocationDialogViewModelFactory, ILogoutService logoutService)
        {
            _navigationService = navigationService;
            _navigationState = navigationState;
            _notAllowedInLocationDialogViewModelFactory = notAllowedInLocationDialogViewModelFactory;
            _logoutService = logoutService;
        }

        public void ShowAndStopNavigation()
        {
            // The returned task is not awaited, so the dialog is shown before logout finishes.
            _logoutService.LogoutAsync();

            var dialogViewModel = _notAllowedInLocationDialogViewModelFactory.Create();
            _navigationService.Push(dialogViewModel);
            // No member of this class sets IsLocked back to false.
            _navigationState.IsLocked = true;
        }
    }
}
