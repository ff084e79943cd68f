/*
 * Holds one main identity connection and routes every sign-in path through it: token relogin,
 * credentials, sign-up, external token, OAuth token, and server-pushed auth events. Each flow sets
 * Status to Authenticating and awaits an authentication service. It then calls
 * OnAuthenticationCompleted, which either stores the profile and sets Authenticated, or sets
 * DisconnectedWithNoReason, disconnects and raises LoginError. Status changes drive IsReady and
 * the authenticated session-data request, while connection Ready sends the unauthenticated one.
 * LoggedInUser, _lastConnectionUserId and _cancellationToken are shared by these flows and by the
 * disconnect handler, so the order in which Status is set relative to Disconnect calls decides
 * which handlers run.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Account.InAppRules;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using Mobile.Infrastructure.Server.TestInstrumentation;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// Listed under five contract types, all backed by this one class.
    /// </summary>
    [Export(typeof (ICIdMainConnectionManager), typeof (ICIdMainConnectionStatusProvider),
         typeof (ICIdLoggedInUserService), typeof (ICIdCommunicator), typeof (ICIdCurrentProxyInfoProvider))]
    public class CIdMainConnectionManager : ReadyStatusProviderBase, ICIdMainConnectionManager, ICIdCurrentProxyInfoProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdMainConnectionManager));

        private readonly ICIdAuthCredentialsResetChecker _cIdAuthCredentialsResetChecker;
        private readonly ICIdAuthenticationService _cidAuthenticationService;
        private readonly ICIdAuthEventTranslator _cIdAuthEventTranslator;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICIdLogoutService _cIdLogoutService;
        private readonly ICIdProfileTranslator _cIdProfileTranslator;
        private readonly ICidReloginService _cidReloginService;

        /// <summary>
        /// Created once in the constructor and disposed in Dispose; every request, callback and
        /// auth flow in this class goes through it.
        /// </summary>
        private readonly ICIdConnection _connection;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISessionDataRequestManager _sessionDataRequestManager;
        /// <summary>
        /// Set in the constructor; LogOut cancels it and installs a fresh one, so auth flows
        /// awaiting the old token are cancelled while later ones are not. Dispose cancels it
        /// without replacing it.
        /// </summary>
        private IPrivateCancellationToken? _cancellationToken;

        /// <summary>
        /// Written only by SetupLastConnectionUserId: the user id at the last disconnect with a
        /// reason other than None, or null after a None disconnect; read by IsReconnected.
        /// </summary>
        private long? _lastConnectionUserId;

        public CIdMainConnectionManager(IFactory<ICIdConnection> cidConnectionFactory,
            ICIdLoginPersistenceManager cIdLoginPersistenceManager,
            ICIdAuthenticationService cidAuthenticationService,
            ICIdProfileTranslator cIdProfileTranslator, ICIdAuthEventTranslator cIdAuthEventTranslator,
            ICIdAuthCredentialsResetChecker cIdAuthCredentialsResetChecker,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICIdLogoutService cIdLogoutService, ICidReloginService cidReloginService,
            ISessionDataRequestManager sessionDataRequestManager)
        {
            _connection = cidConnectionFactory.Create();
            _connection.MarkAsMainConnection();

            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _cidAuthenticationService = cidAuthenticationService;
            _cIdProfileTranslator = cIdProfileTranslator;
            _cIdAuthEventTranslator = cIdAuthEventTranslator;
            _cIdAuthCredentialsResetChecker = cIdAuthCredentialsResetChecker;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _cIdLogoutService = cIdLogoutService;
            _cidReloginService = cidReloginService;
            _sessionDataRequestManager = sessionDataRequestManager;

            // These three handlers and the two connection events are removed one by one in
            // Dispose, so any handler added here needs a matching removal there.
            _connection.RegisterCallback<ProtoCHPellaroAuthEvent>(OnAuthEvent);
            _connection.RegisterCallback<ProtoCHPellaroUpdateEvent>(OnPellaroUpdatedEvent);
            _connection.RegisterCallback<ProtoCHPellaroTokenIsNotAuthenticatedEvent>(
                OnPellaRoTokenIsNotAuthenticatedEvent);
            _connection.Disconnected += OnCIdConnectionDisconnected;
            _connection.Ready += OnCIdConnectionReady;

            _cancellationToken = privateCancellationTokenFactory.Create();
            Status.Invalidated += OnStateChanged;
        }

        public string CurrentProxyName => _connection.CurrentProxyName;

        public int CurrentProxyPort => _connection.CurrentProxyPort;


        public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _connection.RegisterCallback(callback);
            // The returned disposable removes the same delegate instance that was registered.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _connection.UnregisterCallback(callback);
        }

        public event Action<CIdLoggedInEventArgs> LoggedIn;
        public event Action ConnectionLost;
        public event Action SignedOut;
        public event Action<Error> LoginError;
        public event Action ProfileUpdated;
        public event Action ProfileActivated;

        /// <summary>
        /// Example: user 42 drops with a reason other than None, so _lastConnectionUserId becomes
        /// 42; after logging back in as 42 this is true, as user 7 it is false, and after LogOut
        /// (reason None) it is false.
        /// </summary>
        public bool IsReconnected => LoggedInUser != null && _lastConnectionUserId.HasValue &&
                                     LoggedInUser.UserId == _lastConnectionUserId.Value;

        public event Action<CIdAuthEventArgs> AuthEventReceived;
        public event Action PellaroIsNotAuthenticatedEventReceived;


        /// <summary>
        /// Starts as DisconnectedWithNoReason; its Invalidated event is handled by OnStateChanged.
        /// </summary>
        public IVariableValueSource<ICIdConnectionStatus> Status { get; } =
            new VariableValueSource<ICIdConnectionStatus>(CIdMainConnectionStatus.DisconnectedWithNoReason);

        /// <summary>
        /// Comes from the isLoggedInAutomatically argument of OnAuthenticationCompleted: true for
        /// every caller-started flow in this class, false for server-pushed auth events.
        /// </summary>
        public bool IsLoggedInAutomatically { get; private set; }

        public ICIdUserProfile? LoggedInUser { get; private set; }

        public SenderKind RequestSenderKind => _connection.RequestSenderKind;

        public IServerRequest SendRequest(object request)
        {
            // Checks run in this order: main thread, test validator, readiness. The Task-returning
            // senders below skip the main-thread check and run readiness first.
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCidRequest(request);
            this.AssertIsReady(request);
            return _connection.SendRequest(request);
        }

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request,
            CancellationToken? cancellationToken = null)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCidRequest(request);
            this.AssertIsReady(request);
            return _connection.SendRequestAsPromise(request, cancellationToken);
        }

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request,
            IPublicCancellationToken cancellationToken)
        {
            // Converts the public token to its System.Threading token so the overload above
            // applies the same checks.
            return SendRequestAsPromise(request, cancellationToken.SystemThreadingToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTaskWithTimeout<TResponse>(object request,
            TimeSpan timeout,
            IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            this.AssertIsReady(request);
            TestToolsRequestValidator.VerifyCidRequest(request);
            // Explicit cast: an InvalidCastException is thrown if the connection does not
            // implement the timeout sender interface.
            return ((IRequestAsTaskSenderWithTimeout) _connection).SendRequestAsTaskWithTimeout<TResponse>(request,
                timeout,
                cancellationToken.SystemThreadingToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request,
            CancellationToken cancellationToken)
            where TResponse : class
        {
            this.AssertIsReady(request);
            TestToolsRequestValidator.VerifyCidRequest(request);
            return ((IRequestAsTaskSender) _connection).SendRequestAsTask<TResponse>(request,
                cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request,
            IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            this.AssertIsReady(request);
            TestToolsRequestValidator.VerifyCidRequest(request);
            // Unlike the promise overload, the public token is passed to the connection unchanged.
            return ((IRequestAsTaskSender) _connection).SendRequestAsTask<TResponse>(request,
                cancellationToken);
        }

        /// <summary>
        /// The keep-logged-in flag is taken from the stored IsAutoLoginNeededOnStart rather than
        /// from the caller, so a relogin keeps the existing preference. CidReloginService decides
        /// between OAuth and plain token relogin.
        /// </summary>
        public async Task<CIdTokenAuthenticationResult> LoginWithToken(string authToken)
        {
            ThreadAssert.IsMain();
            
            // Logs only whether the token is empty; the token itself is never written.
            _logger.Info($"Trying to login with token = {(string.IsNullOrEmpty(authToken) ? "null" : "value")}");

            // Setting Authenticating before the await makes OnAuthEvent ignore pushed auth events
            // until this flow completes.
            SwitchToAuthenticatingStatus();
            var result =
                await _cidReloginService.TryReloginAsync(_connection, authToken, _cancellationToken!.PublicToken);

            OnAuthenticationCompleted(result.Succeed,
                result.Profile, result.AuthToken, result.Error, result.InAppToken,
                _cIdLoginPersistenceManager.IsAutoLoginNeededOnStart,
                CIdLoginMethod.ActiveToken,
                true, false);
            return result;
        }

        public async Task<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login,
            string password,
            bool keepLoggedIn)
        {
            ThreadAssert.IsMain();

            // The login name is logged; the password is not.
            _logger.Info($"Trying to login with password, login = {login}");

            SwitchToAuthenticatingStatus();
            var result =
                await _cidAuthenticationService.AuthenticateWithCredentials(_connection, login, password, keepLoggedIn,
                    _cancellationToken!.PublicToken);
            OnAuthenticationCompleted(result.Succeed,
                result.Profile, result.AuthToken, result.Error, null,
                keepLoggedIn,
                CIdLoginMethod.Credentials,
                true,
                false);
            return result;
        }

        public async Task<CIdSignUpResult> SignUp(string email, string password,
            bool reconnectAutomatically)
        {
            ThreadAssert.IsMain();
            SwitchToAuthenticatingStatus();
            var result =
                await _cidAuthenticationService.SignUp(_connection, email, password, _cancellationToken!.PublicToken);
            // The auth token is read from the returned profile, which is null on failure.
            // isNewlyCreated is true, so LoggedIn reports a new account.
            OnAuthenticationCompleted(result.Succeed, result.Profile, result.Profile?.AuthToken, result.Error, null,
                reconnectAutomatically,
                CIdLoginMethod.Credentials,
                true, true);
            return result;
        }

        public async Task<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(string externalToken,
            ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            ThreadAssert.IsMain();
            SwitchToAuthenticatingStatus();
            var authResult =
                await _cidAuthenticationService.AuthenticateWithExternalToken(_connection, externalToken,
                    externalTokenType, keepLoggedIn, _cancellationToken!.PublicToken);
            // Raises AuthEventReceived on success before the shared completion step.
            OnLoginWithExternalTokenCompleted(authResult, keepLoggedIn, externalTokenType);
            return authResult;
        }

        public void VerifyCreatedAccountIsReadyAndSetAsDesired(long cidTraderAccountId)
            => VerifyCreatedAccountIsReadyRequested.Raise(cidTraderAccountId);

        public event Action<long> VerifyCreatedAccountIsReadyRequested;


        /// <summary>
        /// Awaits with the caller's cancellation token instead of _cancellationToken, so LogOut's
        /// cancel does not reach this call. Unlike the other sign-in methods, it makes no
        /// main-thread check.
        /// </summary>
        public async Task<CIdTokenAuthenticationResult> LoginWithOAuthTokenAsync(string externalToken,
            IPublicCancellationToken publicCancellationToken)
        {
            SwitchToAuthenticatingStatus();
            var result =
                await _cidAuthenticationService.LoginWithOAuthToken(_connection, externalToken,
                    publicCancellationToken);

            // A null profile (failed login) means the token is not kept for the next start.
            var saveAuthToken = result.Profile?.SaveAuthToken ?? false;

            OnAuthenticationCompleted(result.Succeed, result.Profile, result.Profile?.AuthToken, result.Error,
                result.InAppToken, saveAuthToken, CIdLoginMethod.ActiveToken,
                true,
                false);
            return result;

        }

        public async Task LogOut()
        {
            ThreadAssert.IsMain();
            // Cancels pending auth flows and replaces the token before the logout request, which
            // is sent with PublicCancellationToken.None so that cancel cannot abort it.
            _cancellationToken!.Cancel();
            _cancellationToken = _privateCancellationTokenFactory.Create();

            await _cIdLogoutService.SendRequest(_connection, PublicCancellationToken.None);

            // Status must become DisconnectedWithNoReason before the Disconnect below, so that
            // OnCIdConnectionDisconnected takes its early return and raises no ConnectionLost.
            // With reason None, ResetLoggedInUser nulls both LoggedInUser and
            // _lastConnectionUserId.
            Status.SetValue(CIdMainConnectionStatus.DisconnectedWithNoReason);
            ResetLoggedInUser(DisconnectReason.None);
            // Clears the persisted login, so the auto-login branch in ResetLoggedInUser no longer
            // applies.
            _cIdLoginPersistenceManager.ClearValues();
            _connection.Disconnect(DisconnectReason.None);
            SignedOut.Raise();
        }

        public void Disconnect(DisconnectReason disconnectReason)
        {
            ThreadAssert.IsMain();
            _connection.Disconnect(disconnectReason);
        }

        private void OnStateChanged()
        {
            _logger.Info($"Status is set to {Status.Value.State}");
            // Only the Authenticated state counts as ready; requests sent in any other state
            // trigger the AssertIsReady log.
            IsReady = Status.Value.State == CIdMainConnectionState.Authenticated;

            if (Status.Value.State == CIdMainConnectionState.Authenticated) {
                _sessionDataRequestManager.SendAuthCidSessionDataRequest(this);
            }
        }

        private void OnLoginWithExternalTokenCompleted(CIdExternalTokenAuthenticationResult result, bool keepLoggedIn,
            ExternalTokenType externalTokenType)
        {
            if (result.Succeed)
            {
                var eventArgs = _cIdAuthEventTranslator.ToDomain(result, externalTokenType);

                AuthEventReceived.Raise(eventArgs);
            }

            OnAuthenticationCompleted(result.Succeed,
                result.Profile, result.Profile?.AuthToken, result.Error, null, keepLoggedIn, externalTokenType.ToLoginMethod(),
                true, result.IsNewlyCreated);
        }

        private void SwitchToAuthenticatingStatus()
        {
            // If Disconnected is raised during this call, the handler still sees the previous
            // state, so an Authenticated session is reset and ConnectionLost is raised before
            // Authenticating is set.
            if (_connection.IsReady)
                _connection.Disconnect(DisconnectReason.None);

            // While Authenticating, SetupLastConnectionUserId leaves _lastConnectionUserId
            // unchanged and OnAuthEvent ignores pushed auth events.
            Status.SetValue(CIdMainConnectionStatus.Authenticating);
        }

        private void OnPellaRoTokenIsNotAuthenticatedEvent(ProtoCHPellaroTokenIsNotAuthenticatedEvent args,
            string cmdId)
        {
            PellaroIsNotAuthenticatedEventReceived.Raise();
        }

        private void OnPellaroUpdatedEvent(ProtoCHPellaroUpdateEvent proto, string cmdId)
        {
            // Updates arriving while no user is set are dropped.
            if (LoggedInUser == null)
                return;
            var updatedProfile = _cIdProfileTranslator.ToDomain(proto.Profile);
            // Computed before Update so the comparison uses the status held before this event;
            // activation means exactly Pending to Registered.
            var isProfileActivated = LoggedInUser.PellaRoStatus == PellaRoStatus.Pending
                                     && updatedProfile.PellaRoStatus == PellaRoStatus.Registered;
            LoggedInUser.Update(updatedProfile);
            ProfileUpdated.Raise();
            if (isProfileActivated)
                ProfileActivated.Raise();
        }

        /// <summary>
        /// Persists the token first, then raises LoggedIn, and sets Authenticated last. LoggedIn
        /// handlers therefore run while IsReady is still false and before the authenticated
        /// session-data request is sent.
        /// </summary>
        private void OnAuthenticated(CIdUserProfile cIdUserProfile, TokenAuthenticationArgs tokenAuthArgs,
            bool isLoggedInAutomatically,
            CIdLoginMethod loginMethod, bool isNewlyCreated)
        {
            _cIdLoginPersistenceManager.OnAuthenticated(tokenAuthArgs.AuthToken,
                tokenAuthArgs.IsAutoLoginNeededOnNextStart,
                tokenAuthArgs.InAppToken,
                cIdUserProfile);

            IsLoggedInAutomatically = isLoggedInAutomatically;

            RaiseUserLoggedInIfNeed(cIdUserProfile, loginMethod, isNewlyCreated);

            Status.SetValue(CIdMainConnectionStatus.Authenticated);
        }

        private void RaiseUserLoggedInIfNeed(CIdUserProfile cIdUserProfile, CIdLoginMethod loginMethod,
            bool isNewlyCreated)
        {
            var userId = cIdUserProfile.UserId;
            // A repeated login for the same user id raises no LoggedIn and keeps the existing
            // profile object. For example, a profile restored for user 42 on disconnect is not
            // replaced when 42 logs back in.
            if (LoggedInUser?.UserId == userId)
            {
                _logger.Info($"{nameof(LoggedInUser)} is still {userId}");
                return;
            }

            _logger.Info($"Set {nameof(LoggedInUser)} to {userId}");
            LoggedInUser = cIdUserProfile;
            LoggedIn.Raise(new CIdLoggedInEventArgs(LoggedInUser, loginMethod, isNewlyCreated));
        }

        /// <summary>
        /// Always forwards the translated event, even during another auth flow, and only then
        /// decides whether to reauthenticate. This path does not set Authenticating, so Status
        /// keeps its previous state during the await.
        /// </summary>
        private async void OnAuthEvent(ProtoCHPellaroAuthEvent proto, string cmdId)
        {
            var hubUserProfile = _cIdProfileTranslator.ToDomain(proto.Profile);

            var cIdAuthEventArgs = _cIdAuthEventTranslator.ToDomain(proto);
            AuthEventReceived.Raise(cIdAuthEventArgs);

            if (Status.Value.State == CIdMainConnectionState.Authenticating)
            {
                _logger.Info($"Ignoring {nameof(ProtoCHPellaroAuthEvent)}, because another auth operation is in progress");
                return;
            }

            var loginMethod = cIdAuthEventArgs.AuthMethod.ToLoginMethod();

            // Uses the shared token, so a LogOut during this await cancels it.
            var result = await _cidAuthenticationService.AuthenticateByAuthEvent(_connection, _cancellationToken!.PublicToken);
            // Profile, auth token and in-app token come from the pushed message, not from the
            // authentication result. isLoggedInAutomatically is passed as false.
            OnAuthenticationCompleted(result.Succeed,
                hubUserProfile, hubUserProfile.AuthToken, result.Error,
                cIdAuthEventArgs.InAppToken, proto.KeepLoggedIn,
                loginMethod,
                false,
                false);
        }

        /// <summary>
        /// Each connect opens an identity session, whose first session data request goes before sign-in.
        /// </summary>
        private void OnCIdConnectionReady()
        {
            // Fire-and-forget: the returned value is discarded and the request is tied to the
            // current shared token.
            _ = _sessionDataRequestManager.SendUnauthCidSessionDataRequest(this, _cancellationToken!.PublicToken);
        }

        private void OnCIdConnectionDisconnected(DisconnectReason disconnectReason)
        {
            // LogOut and failed authentication set this state before disconnecting, so their own
            // disconnects skip the reset and ConnectionLost here.
            if (Status.Value.State == CIdMainConnectionState.DisconnectedWithNoReason)
                return;

            _sessionDataRequestManager.ClearCidSessionId();
            ResetLoggedInUser(disconnectReason);

            // The new status carries the disconnect reason, so the state is no longer
            // DisconnectedWithNoReason.
            Status.SetValue(new CIdMainConnectionStatus(disconnectReason));
            ConnectionLost.Raise();
        }

        /// <summary>
        /// With auto-login stored and a real disconnect reason, the user is kept, or restored from
        /// persistence with a LoggedIn event, so the UI keeps a profile across drops. Example: user
        /// 42 drops, stays as LoggedInUser, and _lastConnectionUserId becomes 42. Otherwise
        /// LoggedInUser becomes null.
        /// </summary>
        private void ResetLoggedInUser(DisconnectReason disconnectReason)
        {
            _logger.Info($"Set {nameof(LoggedInUser)} to null, {nameof(DisconnectReason)}: {disconnectReason}");
            // Must run before the else branch nulls LoggedInUser, or the id to remember would
            // already be lost.
            SetupLastConnectionUserId(disconnectReason);

            if (_cIdLoginPersistenceManager.IsAutoLoginNeededOnStart && disconnectReason != DisconnectReason.None)
            {
                if (LoggedInUser == null)
                {
                    LoggedInUser = _cIdLoginPersistenceManager.UserProfile;
                    if (LoggedInUser != null)
                        LoggedIn.Raise(new CIdLoggedInEventArgs(LoggedInUser, CIdLoginMethod.ActiveToken, false));
                }
            }
            else
            {
                LoggedInUser = null;
            }
        }

        private void SetupLastConnectionUserId(DisconnectReason disconnectReason)
        {
            // Skipped while Authenticating, so disconnects caused by a new sign-in keep the id
            // remembered from the previous session.
            if (Status.Value.State != CIdMainConnectionState.Authenticating)
                _lastConnectionUserId = disconnectReason == DisconnectReason.None ? null : LoggedInUser?.UserId;
        }

        private void OnAuthenticationCompleted(bool succeed,
            CIdUserProfile? cIdUserProfile,
            string? authToken,
            Error error,
            string? inAppToken,
            bool isAutoLoginNeededOnNextStart,
            CIdLoginMethod loginMethod,
            bool isLoggedInAutomatically,
            bool isNewlyCreated)
        {
            if (succeed)
            {
                // NotNull enforces that a successful result carries a profile.
                OnAuthenticated(cIdUserProfile.NotNull(),
                    new TokenAuthenticationArgs(authToken, inAppToken, isAutoLoginNeededOnNextStart),
                    isLoggedInAutomatically,
                    loginMethod, isNewlyCreated);
                return;
            }

            _logger.Info($"Authentication failed with error:{error}");
            // Set before the Disconnect at the end so the disconnect handler returns early; the
            // user is not reset on this path.
            Status.SetValue(CIdMainConnectionStatus.DisconnectedWithNoReason);
            // Stored credentials are cleared only for errors the checker marks as credential
            // resets; otherwise a later auto-login can still use them.
            if (_cIdAuthCredentialsResetChecker.ShouldResetCredentials(error))
            {
                _logger.Info("[XT-10261] CIdMainConnectionManager.OnAuthenticationCompleted() called");
                _cIdLoginPersistenceManager.ClearValues();
            }

            _connection.Disconnect(DisconnectReason.None);
            // Raised last, after the connection is already disconnected.
            LoginError.Raise(error);
        }

        /// <summary>
        /// Handlers are removed before the final Disconnect, so disposing raises no ConnectionLost
        /// and does not change IsReady. The shared token is cancelled without replacement.
        /// </summary>
        public void Dispose()
        {
            _connection.UnregisterCallback<ProtoCHPellaroAuthEvent>(OnAuthEvent);
            _connection.UnregisterCallback<ProtoCHPellaroUpdateEvent>(OnPellaroUpdatedEvent);
            _connection.UnregisterCallback<ProtoCHPellaroTokenIsNotAuthenticatedEvent>(
                OnPellaRoTokenIsNotAuthenticatedEvent);
            _connection.Disconnected -= OnCIdConnectionDisconnected;
            _connection.Ready -= OnCIdConnectionReady;
            Status.Invalidated -= OnStateChanged;
            _cancellationToken!.Cancel();

            if (_connection.IsReady)
                _connection.Disconnect(DisconnectReason.None);
            _connection.Dispose();
        }
    }

    public static class CIdMainConnectionManagerExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdMainConnectionManagerExtensions));
        /// <summary>
        /// Empty, so the type check never matches and every request goes on to the readiness check.
        /// </summary>
        private static readonly Type[] _ignoredRequestTypes = { };

        /// <summary>
        /// request.GetType() throws NullReferenceException for a null request. When the manager is
        /// not ready, it logs the stack trace and a dev error; it returns nothing, and the callers
        /// above send the request after it returns.
        /// </summary>
        public static void AssertIsReady(this CIdMainConnectionManager cidMainConnectionManager, object request)
        {
            if (_ignoredRequestTypes.Contains(request.GetType()))
            {
                return;
            }

            if (cidMainConnectionManager.IsReady)
            {
                return;
            }

            _logger.Info("Stack trace: " + Environment.StackTrace);
            _logger.DevError("CIdMainConnectionManager is not ready");
        }
    }
}
