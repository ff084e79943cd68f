/*
 * Reacts to failed automatic logins by sending the user back to the login screen when the failure
 * means the stored credentials can no longer be used. It subscribes to the auto-connect service's
 * LoginFailed event in the constructor and unsubscribes in Dispose. Each failure is logged and
 * ignored if the login or create-account screen is already shown. Otherwise, for a logout request
 * or an error the reset checker flags, the server connection is reset before the login screen is
 * shown.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Connection.ValueSources;
using Mobile.ViewModels.Services.AutoConnect;

namespace Mobile.Infrastructure.Connection.AutoConnect
{
    [Export(InstanceKind.StandAlone, typeof(IAutoConnectDaemon))]
    public class AutoConnectDaemon : IAutoConnectDaemon, IDisposable
    {
        public AutoConnectDaemon(IAutoConnectService autoConnectService
                               , ILoginScreenService loginScreenService
                               , IAuthenticationViewModelShownValueSource authenticationViewModelShownValueSource
                               , ICIdAuthCredentialsResetChecker authCredentialsResetChecker
                               , IConnectionManager connectionManager)
        {
            _autoConnectService = autoConnectService;
            _loginScreenService = loginScreenService;
            _authenticationViewModelShownValueSource = authenticationViewModelShownValueSource;
            _authCredentialsResetChecker = authCredentialsResetChecker;
            _connectionManager = connectionManager;
            _autoConnectService.LoginFailed += OnAutoLoginFailed;
        }

        private void OnAutoLoginFailed(Error error)
        {
            _logger.Warn($"Login to hub failed with error: {error}");
            
            // Checked first so repeated failures while the screen is up do not reset the
            // connection or open the screen again.
            if (_authenticationViewModelShownValueSource.Value)
            {
                _logger.Info("Login or create account screen already shown");
                return;
            }

            // Any other error is only logged, leaving retries to the auto-connect service.
            if (error.ErrorCode == LogoutNeededErrorCode || _authCredentialsResetChecker.ShouldResetCredentials(error))
            {
                _connectionManager.ResetServerConnection();
                _loginScreenService.ShowLogInScreen();
            }
        }

        public void Dispose()
        {
            _autoConnectService.LoginFailed -= OnAutoLoginFailed;
        }

        /// <summary>
        /// Matches the code AutoConnectService raises when the server reports that another user
        /// took over the session.
        /// </summary>
        private const string LogoutNeededErrorCode = "LogoutNeeded";

        private readonly IAutoConnectService _autoConnectService;
        private readonly IConnectionManager _connectionManager;
        private readonly IAuthenticationViewModelShownValueSource _authenticationViewModelShownValueSource;
        private readonly ICIdAuthCredentialsResetChecker _authCredentialsResetChecker;
        private readonly ILoginScreenService _loginScreenService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutoConnectDaemon));
    }
}
