/*
 * Coordinates a login-service connection (the CId manager) and a trading-server connection behind
 * one container singleton. The CId login and sign-up methods first tell the connection-dependent
 * services initializer that a connection is starting, then delegate to the CId manager. The server
 * login methods adjust the lazily resolved desired-account storage, restart the server connection
 * and return a promise built over the server connection manager. Constructor subscriptions forward
 * CId logins and server authentication to the initializer, and they disconnect the server when a
 * CId login error requires a credentials reset. Dispose removes the same three handlers.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Account;

namespace Mobile.Infrastructure.Server.Managers
{
    /// <summary>
    /// As a single instance, the three event subscriptions made in the constructor exist once for
    /// the container's lifetime, until Dispose runs.
    /// </summary>
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IConnectionManager))]
    public class ConnectionManager : IConnectionManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionManager");
        private readonly ICIdAuthCredentialsResetChecker _cIdAuthCredentialsResetChecker;

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IConnectionDependentServicesInitializer _connectionDependentServicesInitializer;
        /// <summary>
        /// Resolved only on first use of .Value, so nothing touches the desired-account storage
        /// until a reset, login, logout or account-removal call needs it.
        /// </summary>
        private readonly Lazy<IDesiredAccountStorage> _desiredAccountStorageLazy;
        private readonly IServerConnectionManager _serverConnectionManager;

        public ConnectionManager(IServerConnectionManager serverConnectionManager,
            ICIdMainConnectionManager cIdMainConnectionManager, ICIdAuthCredentialsResetChecker cIdAuthCredentialsResetChecker,
            IConnectionDependentServicesInitializer connectionDependentServicesInitializer, Lazy<IDesiredAccountStorage> desiredAccountStorageLazy)
        {
            _serverConnectionManager = serverConnectionManager;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _cIdAuthCredentialsResetChecker = cIdAuthCredentialsResetChecker;
            _connectionDependentServicesInitializer = connectionDependentServicesInitializer;
            _desiredAccountStorageLazy = desiredAccountStorageLazy;

            // The managers now hold references to this instance through these handlers; any
            // handler added here must also be removed in Dispose.
            _cIdMainConnectionManager.LoginError += OnCIdConnectionLoginError;
            _cIdMainConnectionManager.LoggedIn += OnLoggedInToCid;
            _serverConnectionManager.Authenticated += OnAuthenticatedToServer;
        }

        public void DisconnectFromCId(DisconnectReason disconnectReason)
        {
            _logger.Info($"DisconnectFromCId reason: {disconnectReason}");

            _cIdMainConnectionManager.Disconnect(disconnectReason);
        }

        public void ResetServerConnection()
        {
            // The desired account is cleared before Restart, so the restart runs with no desired
            // account stored.
            _desiredAccountStorageLazy.Value.Reset();
            _serverConnectionManager.Restart();
        }

        public void ReconnectToAnotherAccountIfNeeded(long removedAccountId)
        {
            long? desiredAccountId = _desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId;

            // Comparing long? with long is false when no desired id is stored, so no restart
            // happens then; for example, desired 42 and removed 42 restarts, while removed 7 does
            // nothing.
            if (desiredAccountId == removedAccountId)
            {
                _serverConnectionManager.Restart();
            }
        }

        public void DisconnectFromServer(DisconnectReason disconnectReason)
        {
            _logger.Info($"DisconnectFromServer reason: {disconnectReason}");
            _serverConnectionManager.Disconnect(disconnectReason);
        }

        public IPromise<AuthenticationActionResult> LoginToServerWithCreatedAccount(Mobile.Domain.CId.Account.ICIdTraderAccount cIdTraderAccount)
        {
            // The storage is cleared before the CId manager verifies the new account and marks it
            // desired, so this method does not clear whatever that call marks.
            _desiredAccountStorageLazy.Value.Reset();
            _cIdMainConnectionManager.VerifyCreatedAccountIsReadyAndSetAsDesired(cIdTraderAccount.PellaroTraderAccountId);

            _logger.Info($"LoginToServer login: {cIdTraderAccount.TraderLogin}");

            OnBeforeConnectionStarted();
            _serverConnectionManager.Restart();

            // The promise is constructed only after Restart has been called, and it reads from the
            // same server connection manager.
            return new LoginToServerPromise(_serverConnectionManager);
        }

        public IPromise<AuthenticationActionResult> LoginToServerWithExistingAccount(Mobile.Domain.CId.Account.ICIdTraderAccount cIdTraderAccount)
        {
            // If the current server account equals the requested one, no restart happens. An
            // already completed result for that account is returned even if its login is still in
            // progress.
            if (_serverConnectionManager.CurrentTraderAccount == cIdTraderAccount)
            {
                _logger.Info($"LoginToServer login: {cIdTraderAccount.TraderLogin} already logged in or logging in");
                return Promise.WithResult(new AuthenticationActionResult(cIdTraderAccount));
            }

            _logger.Info($"LoginToServer login: {cIdTraderAccount.TraderLogin}");

            // Unlike the created-account path, the storage is not reset; the desired id is simply
            // overwritten after the initializer is notified.
            OnBeforeConnectionStarted();
            _desiredAccountStorageLazy.Value.SetDesiredPellaroTraderAccountId(cIdTraderAccount.PellaroTraderAccountId);
            _serverConnectionManager.Restart();

            return new LoginToServerPromise(_serverConnectionManager);
        }

        public IServerConnectionStatusProvider Server => _serverConnectionManager;
        public ICIdMainConnectionStatusProvider CId => _cIdMainConnectionManager;

        /// <summary>
        /// Only this CId method awaits; the others return the manager's task directly. In every
        /// case OnBeforeConnectionStarted runs before the login request is made.
        /// </summary>
        public async Task<CIdTokenAuthenticationResult> LoginToCId(string authToken)
        {
            OnBeforeConnectionStarted();

            return await _cIdMainConnectionManager.LoginWithToken(authToken);
        }

        public Task<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            OnBeforeConnectionStarted();

            return _cIdMainConnectionManager.SignInWithExternalToken(externalToken, externalTokenType, keepLoggedIn);
        }

        public Task<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login, string password, bool keepLoggedIn)
        {
            OnBeforeConnectionStarted();

            return _cIdMainConnectionManager.SignInWithCredentials(login, password, keepLoggedIn);
        }

        public Task<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically)
        {
            OnBeforeConnectionStarted();

            return _cIdMainConnectionManager.SignUp(email, password, reconnectAutomatically);
        }

        /// <summary>
        /// The desired account is cleared first, then the CId logout is awaited, and only then is
        /// the server disconnected with the given reason. If LogOut throws, the server disconnect
        /// is skipped.
        /// </summary>
        public async Task LogOutFromCId(DisconnectReason reason)
        {
            _logger.Info("[XT-10261] ConnectionManager.LogOutFromCId() called");

            _desiredAccountStorageLazy.Value.Reset();
            await _cIdMainConnectionManager.LogOut();
            DisconnectFromServer(reason);
        }

        private void OnAuthenticatedToServer(AuthenticatedArgs obj)
        {
            _connectionDependentServicesInitializer.OnConnectedToServer();
        }

        private void OnLoggedInToCid(CIdLoggedInEventArgs obj)
        {
            _connectionDependentServicesInitializer.OnConnectedToCid();
        }

        private void OnBeforeConnectionStarted()
        {
            _connectionDependentServicesInitializer.OnBeforeConnectionStarted();
        }

        /// <summary>
        /// Only errors that the reset checker flags drop the server connection, always with the
        /// Logout reason; any other login error is ignored here.
        /// </summary>
        private void OnCIdConnectionLoginError(Error error)
        {
            if (!_cIdAuthCredentialsResetChecker.ShouldResetCredentials(error))
            {
                return;
            }

            DisconnectFromServer(DisconnectReason.Logout);
        }

        /// <summary>
        /// Dispose only detaches the handlers; it disconnects neither the CId nor the server
        /// connection.
        /// </summary>
        public void Dispose()
        {
            _cIdMainConnectionManager.LoginError -= OnCIdConnectionLoginError;
            _cIdMainConnectionManager.LoggedIn -= OnLoggedInToCid;
            _serverConnectionManager.Authenticated -= OnAuthenticatedToServer;
        }
    }
}
