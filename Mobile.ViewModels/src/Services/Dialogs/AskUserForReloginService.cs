/*
 * Shows an error confirmation that offers to log in again or keep using the app. It logs out only
 * when the user picks the log-in-again button.
 */
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Cancellation;

using Mobile.Domain.Application;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Singleton, typeof(IAskUserForReloginService))]
    public class AskUserForReloginService : IAskUserForReloginService
    {
        private readonly IDialogService _dialogService;
        private readonly ILogoutService _logoutService;

        public AskUserForReloginService(IDialogService dialogService, ILogoutService logoutService)
        {
            _dialogService = dialogService;
            _logoutService = logoutService;
        }

        public async Task<ReloginDialogResult> ShowDialogAndLogOutIfNeededAsync(IPublicCancellationToken cancellationToken)
        {
            var dialogResult = await _dialogService.ShowConfirmationAsync(
                MobileStrings.Error,
                MobileStrings.ErrorReloginContactBroker,
                MobileStrings.LogInAgainButton,
                MobileStrings.KeepUsingButton,
                cancellationToken);

            // Cancellation takes priority over whatever the dialog returned, so no logout happens
            // after the token is cancelled.
            if (cancellationToken.IsCanceled)
            {
                return ReloginDialogResult.KeepUsing;
            }

            // A failed result or any answer other than true keeps the session.
            if (!dialogResult.SucceededWith(true))
            {
                return ReloginDialogResult.KeepUsing;
            }

            // Relogin is returned only after the logout task has completed.
            await _logoutService.LogoutAsync();
            
            return ReloginDialogResult.Relogin;
        }
    }
}
