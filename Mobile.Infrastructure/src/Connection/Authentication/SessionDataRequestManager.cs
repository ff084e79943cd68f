/*
 * Tracks two session ids, a CID session id and a trading server session id, each created as a new
 * GUID string when missing. It sends three session data requests, each at most once per session:
 * an unauthenticated CID request, an authenticated CID request and a server session request. The
 * unauth request must come first, because the auth request is ignored until it has been sent. A
 * server request made before any auth start time exists is parked and sent from
 * SendAuthCidSessionDataRequest. The start times recorded when the CID requests go out are stamped
 * into later messages. The clear methods reset ids and once-flags but keep the start times.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Mapping.Server.Common;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Connection.Authentication
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISessionDataRequestManager))]
    public class SessionDataRequestManager : ISessionDataRequestManager, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SessionDataRequestManager));
        /// <summary>
        /// Upper bound on waiting for the proxy client IP before the unauth request. After it,
        /// messages carry whatever ClientIpOrDefaultIfUninitialized returns.
        /// </summary>
        private readonly TimeSpan _ipTimeout = TimeSpan.FromSeconds(1);
        private readonly string _applicationType;
        private readonly IApplicationVersionProvider _applicationVersionProvider;
        private readonly IAppStartupTimeUtcProvider _appStartupTimeUtcProvider;
        /// <summary>
        /// Both lazy dependencies are resolved only when SendSessionDataRequest builds its message.
        /// </summary>
        private readonly Lazy<ICIdLoggedInUserService> _cIdLoggedInUserService;
        private readonly IGuidService _guidService;
        private readonly ILocalTimeService _localTimeService;
        private readonly IProxyInfoIpProvider _proxyInfoIpProvider;
        private readonly IStartupSourceProvider _startupSourceProvider;
        private readonly ITechDataBuilder _techDataBuilder;
        private readonly Lazy<ITradingAccountInfoRepository> _tradingAccountInfoRepository;
        private readonly IUserMachineIdProvider _userMachineIdProvider;
        /// <summary>
        /// Null until the first auth request is sent. SendSessionDataRequest treats null as
        /// "defer". Nothing here resets it, so after the first auth request later server requests
        /// are sent at once.
        /// </summary>
        private DateTime? _authSessionStartTime;
        private string _cidSessionId;
        private string _cServerSessionId;
        private bool _isAuthRequestSentForCurrentCidSession;
        private bool _isSessionRequestSentForCurrentServerSession;
        private bool _isUnauthRequestSentForCurrentCidSession;
        /// <summary>
        /// Sender of a deferred server request, replayed by SendAuthCidSessionDataRequest and
        /// dropped by ClearCServerSessionId.
        /// </summary>
        private IRequestSender _sessionRequestSenderWaitingForAuthStart;
        private IServerRequest _unauthServerRequest;
        private DateTime? _unauthSessionStartTime;

        public SessionDataRequestManager(ILocalTimeService localTimeService,
                                         Lazy<ICIdLoggedInUserService> cIdLoggedInUserService,
                                         Lazy<ITradingAccountInfoRepository> tradingAccountInfoRepository,
                                         IUserMachineIdProvider userMachineIdProvider,
                                         IProxyInfoIpProvider proxyInfoIpProvider,
                                         IPlatformKindProvider platformKindProvider,
                                         IApplicationVersionProvider applicationVersionProvider,
                                         IStartupSourceProvider startupSourceProvider,
                                         IAppStartupTimeUtcProvider appStartupTimeUtcProvider,
                                         IGuidService guidService,
                                         ITechDataBuilder techDataBuilder)
        {
            _userMachineIdProvider = userMachineIdProvider;
            _proxyInfoIpProvider = proxyInfoIpProvider;
            _localTimeService = localTimeService;
            _applicationVersionProvider = applicationVersionProvider;
            _startupSourceProvider = startupSourceProvider;
            _appStartupTimeUtcProvider = appStartupTimeUtcProvider;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _guidService = guidService;
            _techDataBuilder = techDataBuilder;
            _applicationType = platformKindProvider.GetStringForSessionDataRequest();
        }

        /// <summary>
        /// The next unauth call then creates a fresh id and sends again. Start times, the server
        /// session id and any parked server request are left as they are.
        /// </summary>
        public void ClearCidSessionId()
        {
            _cidSessionId = null;
            _isAuthRequestSentForCurrentCidSession = false;
            _isUnauthRequestSentForCurrentCidSession = false;
            IsUnauthRequestResponseGotForCurrentCidSession = false;
        }

        /// <summary>
        /// An existing id is kept, so a new one appears only after ClearCServerSessionId.
        /// </summary>
        public void UpdateCServerSessionIdIfNeeded()
        {
            if (_cServerSessionId == null)
                _cServerSessionId = _guidService.CreateNewGuidString();
        }

        /// <summary>
        /// Dropping the parked sender keeps a deferred request from being sent later for the
        /// cleared server session.
        /// </summary>
        public void ClearCServerSessionId()
        {
            _cServerSessionId = null;
            _isSessionRequestSentForCurrentServerSession = false;
            _sessionRequestSenderWaitingForAuthStart = null;
        }

        #region Unauth session data request

        public async Task SendUnauthCidSessionDataRequest(IRequestSender requestSender, IPublicCancellationToken cancellationToken)
        {
            _logger.Info($"enter {nameof(SendUnauthCidSessionDataRequest)}");
            // The id must exist before CreateProtoCidSessionDataRequest copies it into the
            // message.
            UpdateCidSessionIdIfNeeded();
            // A repeat call raises completion immediately, even if the first request's response
            // has not arrived yet.
            if (_isUnauthRequestSentForCurrentCidSession)
            {
                _logger.Info($"{nameof(SendUnauthCidSessionDataRequest)} have been already sent");
                UnauthSessionDataRequestCompleted.Raise();
                return;
            }

            // The flag is set before the await, so a second call during the IP wait takes the
            // early return instead of sending twice.
            _isUnauthRequestSentForCurrentCidSession = true;
            // Must precede message creation, which calls NotNull on the unauth start time.
            UpdateUnauthSessionStartTime();

            await _proxyInfoIpProvider.TryWaitForInitializationWithTimeout(_ipTimeout, cancellationToken);
            var message = CreateProtoCidSessionDataRequest();
            _logger.Info($"cidSessionId = {_cidSessionId}");

            _unauthServerRequest = requestSender.SendRequest(message);
            _logger.Info($"First {nameof(ProtoCIDSessionDataReq)} sent.");

            // The handler is removed by itself on completion or by Dispose. It is attached only
            // after SendRequest returns.
            _unauthServerRequest.Complete += RaiseUnauthSessionUnauthServerRequestCompleted;
        }

        public event Action UnauthSessionDataRequestCompleted;
        public bool IsUnauthRequestResponseGotForCurrentCidSession { get; private set; }

        #endregion Unauth session data request

        #region Auth session data request

        /// <summary>
        /// Does nothing before an unauth request in this CID session, and sends at most once per
        /// CID session.
        /// </summary>
        public void SendAuthCidSessionDataRequest(IRequestSender requestSender)
        {
            if (!_isUnauthRequestSentForCurrentCidSession)
                return;
            if (_isAuthRequestSentForCurrentCidSession)
                return;

            _isAuthRequestSentForCurrentCidSession = true;
            UpdateAuthSessionStartTime();

            var message = CreateProtoCidSessionDataRequest();
            message.SetAuthSessionStart(_authSessionStartTime.NotNull());

            requestSender.SendRequest(message);
            _logger.Info($"Second {nameof(ProtoCIDSessionDataReq)} sent.");

            // The auth start time is now set, so replaying the parked sender passes the deferral
            // check and sends the server request.
            if (_sessionRequestSenderWaitingForAuthStart != null)
                SendSessionDataRequest(_sessionRequestSenderWaitingForAuthStart);
        }

        /// <summary>
        /// Sent unconditionally, with no change to ids or once-flags.
        /// </summary>
        public void SendCidDropSessionDataRequest(IRequestSender requestSender)
        {
            var cidDropSessionDataReq = new ProtoCIDDropSessionDataReq();
            requestSender.SendRequest(cidDropSessionDataReq);
            _logger.Info($"{nameof(ProtoCIDDropSessionDataReq)} sent.");
        }

        #endregion Auth session data request

        #region Server session data request

        /// <summary>
        /// Sends once per trading server session and carries both identity start times. A trading
        /// server that authenticates first (a saved token at start) waits for the auth request.
        /// </summary>
        public void SendSessionDataRequest(IRequestSender requestSender)
        {
            if (_isSessionRequestSentForCurrentServerSession)
                return;

            // Example: a trading server that authenticates first calls this while
            // _authSessionStartTime is null, so the sender is stored and the once-flag stays
            // false. The later auth request then replays it. A non-null start time clears any
            // previously parked sender.
            _sessionRequestSenderWaitingForAuthStart = _authSessionStartTime == null ? requestSender : null;
            if (_sessionRequestSenderWaitingForAuthStart != null)
                return;

            _isSessionRequestSentForCurrentServerSession = true;

            _logger.Info($"cServerSessionId = {_cServerSessionId}");

            // The user id falls back to 0 when no user is logged in. TechData is built with the
            // same server session id carried in this message.
            var message = new ProtoSessionDataReq
            {
                Ip = _proxyInfoIpProvider.ClientIpOrDefaultIfUninitialized,
                CServerSessionId = _cServerSessionId,
                ApplicationType = _applicationType,
                ApplicationVersion = _applicationVersionProvider.Version,
                MachineId = _userMachineIdProvider.Id,
                MainSource = _startupSourceProvider.MainSource ?? _applicationType,
                AdditionalSource = _startupSourceProvider.AdditionalSource ?? _applicationType,
                CidSessionId = _cidSessionId,
                UserId = _cIdLoggedInUserService.Value.LoggedInUser?.UserId ?? 0,
                PellaroTraderAccountId = _tradingAccountInfoRepository.Value.TradingAccountInfo.Id,
                TechData = _techDataBuilder.BuildJsonString(_cServerSessionId)
            };
            message.SetAppStartTimestamp(_appStartupTimeUtcProvider.StartupTime);
            // NotNull holds here because a set auth start time implies an unauth request was sent
            // earlier, and sending it recorded the unauth start time.
            message.SetUnauthSessionStart(_unauthSessionStartTime.NotNull());
            message.SetAuthSessionStart(_authSessionStartTime.NotNull());

            requestSender.SendRequest(message);

            _logger.Info($"{nameof(ProtoSessionDataReq)} sent.");
        }

        #endregion Server session data request

        #region Utils

        /// <summary>
        /// Detaches itself and clears the request before raising, so Dispose afterwards has nothing
        /// to detach.
        /// </summary>
        private void RaiseUnauthSessionUnauthServerRequestCompleted(OperationResultArgs _)
        {
            _logger.Info($"Got {nameof(ProtoCIDSessionDataRes)} from first {nameof(ProtoCIDSessionDataReq)}.");
            _unauthServerRequest.Complete -= RaiseUnauthSessionUnauthServerRequestCompleted;
            _unauthServerRequest = null;
            IsUnauthRequestResponseGotForCurrentCidSession = true;
            UnauthSessionDataRequestCompleted.Raise();
        }

        public void UpdateCidSessionIdIfNeeded()
        {
            if (_cidSessionId == null)
                _cidSessionId = _guidService.CreateNewGuidString();
        }

        private void UpdateUnauthSessionStartTime()
        {
            _unauthSessionStartTime = _localTimeService.LocalUtcNow;
        }

        private void UpdateAuthSessionStartTime()
        {
            _authSessionStartTime = _localTimeService.LocalUtcNow;
        }

        /// <summary>
        /// Shared by the unauth and auth requests. Missing startup sources default to the
        /// application type, the same fallback SendSessionDataRequest uses.
        /// </summary>
        private ProtoCIDSessionDataReq CreateProtoCidSessionDataRequest()
        {
            var additionalSource = _startupSourceProvider.AdditionalSource ?? _applicationType;
            var mainSource = _startupSourceProvider.MainSource ?? _applicationType;
            _logger.Info($"Launch source: app_type: {_applicationType}, additional_source: {additionalSource}, main_source: {mainSource}");
            var message = new ProtoCIDSessionDataReq
            {
                Ip = _proxyInfoIpProvider.ClientIpOrDefaultIfUninitialized,
                CidSessionId = _cidSessionId,
                ApplicationType = _applicationType,
                ApplicationVersion = _applicationVersionProvider.Version,
                MachineId = _userMachineIdProvider.Id,
                MainSource = mainSource,
                AdditionalSource = additionalSource
            };
            message.SetAppStartTimestamp(_appStartupTimeUtcProvider.StartupTime);
            message.SetUnauthSessionStart(_unauthSessionStartTime.NotNull());
            return message;
        }

        #endregion Utils

        /// <summary>
        /// Only a still-pending unauth request has a handler attached, so nothing else needs
        /// releasing.
        /// </summary>
        public void Dispose()
        {
            if (_unauthServerRequest == null)
                return;

            _unauthServerRequest.Complete -= RaiseUnauthSessionUnauthServerRequestCompleted;
            _unauthServerRequest = null;
        }
    }
}
