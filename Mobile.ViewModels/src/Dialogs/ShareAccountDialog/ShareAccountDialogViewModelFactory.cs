/*
 * A shared factory that creates a new ShareAccountDialogViewModel on each call. It combines the
 * account and completion source supplied for that one dialog with services injected once into the
 * factory. The caller keeps the completion source and awaits its task. The task ends with the
 * trimmed email or ID, or it is cancelled when the user cancels.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    /// <summary>
    /// One instance is enough because the factory holds only shared services and keeps no
    /// per-dialog state.
    /// </summary>
    [Export(typeof(IShareAccountDialogViewModelFactory), InstanceKind.SingleInstance)]
    public class ShareAccountDialogViewModelFactory : IShareAccountDialogViewModelFactory
    {
        private readonly IAccountSharingService _accountSharingService;
        private readonly IDialogService _dialogService;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationService _navigationService;

        public ShareAccountDialogViewModelFactory(
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService,
            IAccountSharingService accountSharingService,
            IDialogService dialogService,
            ICIdLoggedInUserService loggedInUserService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _navigationService = navigationService;
            _accountSharingService = accountSharingService;
            _dialogService = dialogService;
            _loggedInUserService = loggedInUserService;
        }

        /// <summary>
        /// Each call returns a fresh view model. A completion source should serve one dialog only,
        /// since the view model completes it either by setting a result or by cancelling it.
        /// </summary>
        public IShareAccountDialogViewModel Create(
            ICIdTraderAccount cIdTraderAccount,
            TaskCompletionSource<string> taskCompletionSource)
        {
            return new ShareAccountDialogViewModel(
                cIdTraderAccount,
                taskCompletionSource,
                _mobileRelayCommandFactory,
                _navigationService,
                _accountSharingService,
                _dialogService,
                _loggedInUserService);
        }
    }
}
