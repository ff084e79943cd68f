/*
 * Opens ELRONEX web pages in the external browser, passing along a one-time token from
 * IElronexOneTimeTokenService. IElronexUrlsProvider builds each address from that token. The
 * create-account page still opens when the token service is not ready, and then passes a null
 * token. The My ELRONEX and quick deposit pages need the token: if the service is not ready they
 * show a dialog asking the user to check the internet connection, and nothing opens. If a token
 * request fails, an error dialog is shown and no page opens.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(InstanceKind.Instance, typeof(IElronexBrowserService))]
    public sealed class ElronexBrowserService : IElronexBrowserService
    {
        private readonly IBrowserService _browserService;
        private readonly IDialogService _dialogService;
        private readonly IElronexUrlsProvider _elronexUrlsProvider;
        private readonly IElronexOneTimeTokenService _oneTimeTokenService;

        public ElronexBrowserService(
            IBrowserService browserService,
            IElronexUrlsProvider elronexUrlsProvider,
            IElronexOneTimeTokenService oneTimeTokenService,
            IDialogService dialogService)
        {
            _browserService = browserService;
            _elronexUrlsProvider = elronexUrlsProvider;
            _oneTimeTokenService = oneTimeTokenService;
            _dialogService = dialogService;
        }

        public async Task ShowCreateAccountPage(EnvironmentType environmentType)
        {
            if (_oneTimeTokenService.IsReady)
            {
                // The token request cannot be cancelled from here, because it is given
                // PublicCancellationToken.None.
                var result = await _oneTimeTokenService.RequestToken(PublicCancellationToken.None);
                if (result.Succeed)
                {
                    await OpenCreateAccountPageInBrowser(environmentType, result.Token);
                }
                else
                {
                    ShowErrorFromResult(result);
                }
            }
            else
            {
                // GetCreateAccountUrl receives null here, so that provider has to handle a missing
                // token.
                await OpenCreateAccountPageInBrowser(environmentType, null);
            }
        }

        public Task ShowMyElronexPage()
        {
            // A method group is passed in; it is invoked only after a token has been obtained.
            return ShowPageWithToken(_elronexUrlsProvider.GetMyELRONEXUrl);
        }

        public Task ShowQuickDepositPage()
        {
            return ShowPageWithToken(_elronexUrlsProvider.GetQuickDepositUrl);
        }

        private void ShowErrorFromResult(GetTokenResult result)
        {
            // UnknownError shows a generic technical-error text. Any other error shows its own
            // Description, or an empty message when Error is null.
            if (result.Error is UnknownError)
            {
                // The dialog task is not awaited, so the calling methods finish without waiting
                // for the user to dismiss it.
                _dialogService.ShowMessageBoxAsync(MobileStrings.TechnicalError, MobileStrings.TechnicalErrorCode4Description, MobileStrings.OK, PublicCancellationToken.None);
            }
            else
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description ?? string.Empty, MobileStrings.OK, PublicCancellationToken.None);
            }
        }

        private async Task ShowPageWithToken(System.Func<string, string> urlFactory)
        {
            if (_oneTimeTokenService.IsNotReady())
            {
                // Unlike the create-account path, a service that is not ready stops here, after
                // the dialog has been awaited, and no token is requested.
                await ShowNoInternetError();
                return;
            }

            var result = await _oneTimeTokenService.RequestToken(PublicCancellationToken.None);
            if (result.Succeed)
            {
                var url = urlFactory(result.Token);
                await _browserService.OpenExternalBrowser(url);
            }
            else
            {
                ShowErrorFromResult(result);
            }
        }

        private Task ShowNoInternetError()
        {
            return _dialogService.ShowMessageBoxAsync(
                MobileStrings.Error,
                MobileStrings.PleaseCheckYourInternetConnectionAndTryAgain,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }

        /// <summary>
        /// Both create-account branches use this method; the only difference between them is
        /// whether oneTimeToken is a real token or null.
        /// </summary>
        private async Task OpenCreateAccountPageInBrowser(EnvironmentType environmentType, string oneTimeToken)
        {
            var url = _elronexUrlsProvider.GetCreateAccountUrl(environmentType, oneTimeToken);

            await _browserService.OpenExternalBrowser(url);
        }
    }
}
