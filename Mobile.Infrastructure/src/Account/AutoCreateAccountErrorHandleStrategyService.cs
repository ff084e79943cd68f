/*
 * Handles a failed authentication of an auto-created account. When the build configuration sets
 * the _isElronexBroker flag, it does nothing. Otherwise it logs out of the main CId connection,
 * shows the login screen, and shows one of two error message boxes chosen by the failure reason.
 * The flag is read once, in the constructor.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Managers.CidStateMachine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(IAutoCreateAccountErrorHandleStrategyService))]
    public class AutoCreateAccountErrorHandleStrategyService : IAutoCreateAccountErrorHandleStrategyService
    {
        readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        readonly IDialogService _dialogService;
        readonly bool _isElronexBroker;
        readonly ILoginScreenService _loginScreenService;

        public AutoCreateAccountErrorHandleStrategyService(IDialogService dialogService, ICIdMainConnectionManager cIdMainConnectionManager,
                                                           ILoginScreenService loginScreenService, IBuildConfiguration elronexBuildConfiguration)
        {
            _dialogService = dialogService;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _loginScreenService = loginScreenService;
            _isElronexBroker = elronexBuildConfiguration.IsElronexBroker;
        }

        /// <summary>
        /// LogOut is not awaited, so the login screen and message box are shown without waiting for
        /// logout to finish. Only AutoCreatedAccountDepositCurrencyNotSupported gets the
        /// deposit-currency message. Every other ConnectionFailedResult gets the generic "service
        /// not available" one.
        /// </summary>
        public void Handle(AuthenticationActionResult result)
        {
            if (_isElronexBroker)
            {
                return;
            }

            LogOut();
            _loginScreenService.ShowLogInScreen();
            if (result.ConnectionFailedResult != ConnectionFailedResult.AutoCreatedAccountDepositCurrencyNotSupported)
            {
                ShowCommonErrorMessage();
                return;
            }

            ShowDepositCurrencyInvalidErrorMessage();
        }

        /// <summary>
        /// Declared async void, so Handle cannot await it. Control returns to Handle at the first
        /// await inside LogOut.
        /// </summary>
        private async void LogOut()
        {
            await _cIdMainConnectionManager.LogOut();
        }

        /// <summary>
        /// The message box task is not awaited, and PublicCancellationToken.None means it is never
        /// cancelled from here.
        /// </summary>
        private void ShowCommonErrorMessage()
        {
            _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.ServiceIsNotAvailableAtThisMomentPleaseTryAgainLater,
                MobileStrings.OK, PublicCancellationToken.None);
        }

        /// <summary>
        /// Uses the exclamation-point title variant and the error-code-2 text, and is likewise not
        /// awaited.
        /// </summary>
        private void ShowDepositCurrencyInvalidErrorMessage()
        {
            _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.CouldNotCreateAccountErrorCode2, MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
