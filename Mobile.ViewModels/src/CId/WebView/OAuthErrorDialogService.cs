/*
 * Shows a generic error dialog after an OAuth failure, then carries out the requested follow-up.
 * Depending on that request, it closes the app, offers a choice between retry and close, sends the
 * user back to the web-view sign-in, or does nothing more. Being a singleton, it shares one
 * closing flag among all callers.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CId.WebView
{
    [Export(InstanceKind.Singleton, typeof(IOAuthErrorDialogService))]
    public sealed class OAuthErrorDialogService : IOAuthErrorDialogService
    {
        private readonly IDialogService         _dialogService;
        private readonly IKillApplicationService _killApplicationService;
        private readonly INavigationService     _navigationService;
        /// <summary>
        /// Set only on the CloseApp path and never reset in this class, so once the app is closing,
        /// every later call returns without showing a dialog.
        /// </summary>
        private          bool                 _isClosingApp;

        public OAuthErrorDialogService(
            IDialogService dialogService,
            IKillApplicationService killApplicationService,
            INavigationService navigationService)
        {
            _dialogService          = dialogService;
            _killApplicationService = killApplicationService;
            _navigationService      = navigationService;
        }

        public async Task ShowSomethingWrong(IOAuthErrorDialogService.AfterError afterError)
        {
            // Stops a second error from opening another dialog while the close-app message is
            // waiting.
            if (_isClosingApp)
            {
                return;
            }

            switch (afterError)
            {
                case IOAuthErrorDialogService.AfterError.CloseApp:
                    // Set before awaiting the dialog so that calls arriving during the wait are
                    // already ignored.
                    _isClosingApp = true;
                    await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgain, MobileStrings.CloseApp, PublicCancellationToken.None);
                    _killApplicationService.KillApplication();
                    break;
                case IOAuthErrorDialogService.AfterError.RetryAndCloseApp:
                    var isRetry = await _dialogService.ShowModalConfirmationAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgain, MobileStrings.Retry, MobileStrings.CloseApp, PublicCancellationToken.None);
                    
                    // True means the Retry button. Any other answer kills the app without setting
                    // _isClosingApp.
                    if (isRetry.Value)
                    {
                        // Replaces the back stack with the web-view sign-in page so the OAuth flow
                        // starts again.
                        _navigationService.SetBackStack<OAuthWebViewSignInViewModel>();
                    }
                    else
                    {
                        _killApplicationService.KillApplication();
                    }
                    break;
                case IOAuthErrorDialogService.AfterError.OkLoginAgain:
                    await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgain, MobileStrings.OK, PublicCancellationToken.None);
                    _navigationService.SetBackStack<OAuthWebViewSignInViewModel>();
                    break;
                // Only the message: closing it leaves the user where the failed attempt started.
                case IOAuthErrorDialogService.AfterError.GoBack:
                    await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgain, MobileStrings.OK, PublicCancellationToken.None);
                    break;
                default:
                    // Reached only for values outside the enum's named cases.
                    throw new ArgumentOutOfRangeException(nameof(afterError), afterError, null);
            }
        }
    }
}
