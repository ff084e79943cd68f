/*
 * Runs the share-account flow. It pushes a dialog that collects an email or id for the given
 * trader account, then shares the account through the sharing service. After the dialog answers,
 * the flow stops if the sharing service is not ready or the input is empty. If the input matches
 * the logged-in user's nickname or email, it shows an error instead of sharing. Readiness comes
 * from the ReadyStatusWrapper base, which is built on the sharing service.
 */
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;

using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Singleton, typeof(IShareAccountDialogService))]
    public class ShareAccountDialogService : ReadyStatusWrapper, IShareAccountDialogService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ShareAccountDialogService");
        private readonly IAccountSharingService _accountSharingService;
        private readonly IDialogService _dialogService;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly INavigationService _navigationService;
        private readonly IShareAccountDialogViewModelFactory _shareAccountDialogViewModelFactory;

        public ShareAccountDialogService(
            INavigationService navigationService,
            IShareAccountDialogViewModelFactory shareAccountDialogViewModelFactory,
            IAccountSharingService accountSharingService,
            ICIdLoggedInUserService loggedInUserService,
            IDialogService dialogService) : base(accountSharingService)
        {
            _navigationService = navigationService;
            _shareAccountDialogViewModelFactory = shareAccountDialogViewModelFactory;
            _accountSharingService = accountSharingService;
            _loggedInUserService = loggedInUserService;
            _dialogService = dialogService;
        }

        public async Task ShowShareAccountDialog(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken publicCancellationToken)
        {
            // No cancellation token is tied to this source, so the await lasts until the dialog
            // completes it.
            var taskCompletionSource = new TaskCompletionSource<string>();
            var dialogViewModel = _shareAccountDialogViewModelFactory.Create(cIdTraderAccount, taskCompletionSource);
            
            _navigationService.Push(dialogViewModel);

            var emailOrId = await taskCompletionSource.Task;

            // Readiness is checked after the user answers, because it may have changed while the
            // dialog was open.
            if (_accountSharingService.IsNotReady())
            {
                return;
            }

            // A null or empty answer skips sharing without any message.
            if (emailOrId.IsNullOrEmpty())
            {
                return;
            }

            if (IsEmailOrIdBelongsToCurrentUser(emailOrId))
            {
                await _dialogService.ShowDialogAsync(
                    MobileStrings.Error,
                    MobileStrings.CanNotShareAccountWithTheOwner,
                    MobileStrings.OK);

                return;
            }

            await _accountSharingService.ShareAccount(cIdTraderAccount, emailOrId, publicCancellationToken);
        }

        private bool IsEmailOrIdBelongsToCurrentUser(string emailOrId)
        {
            // Plain string equality, so the match is exact and case-sensitive. With no logged-in
            // user, both sides compare against null, which a non-empty input never equals.
            return emailOrId == _loggedInUserService.LoggedInUser?.Nickname
                   || emailOrId == _loggedInUserService.LoggedInUser?.Email;
        }
    }
}
