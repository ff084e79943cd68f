/*
 * Sends the persisted push token to the CId server in an unauthorized subscribe request, then
 * closes the connection. The constructor and three events (token changed, connection ready-state
 * changed and time offset changed) all start the same singular async operation. That operation
 * re-checks every condition on each run, so the send happens on the first run in which all of them
 * hold. After a successful response, _isDataSent blocks any further sends for the life of the
 * instance. Dispose disposes the operation and removes the three handlers.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Listeners;
using Mobile.Domain.Localization;
using Mobile.Domain.User;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services;
using Mobile.Infrastructure.Pushes.Token.Holder;

namespace Mobile.Infrastructure.Pushes.Token.Sender
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope, typeof(INotAuthorizedPushTokenSender))]
    public class NotAuthorizedPushTokenSender :
        INotAuthorizedPushTokenSender
    {
        private readonly ILogger _logger = LoggerFactory.GetClassLogger("NotAuthorizedPushTokenSender");

        private readonly ICIdAuthenticationService _authenticationService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdConnection _cIdConnection;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ISingularAsyncOperation _operation;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IPushTokenPersistenceService _pushTokenPersistenceService;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        /// <summary>
        /// This is set to true only after a successful response and is never reset, so one instance
        /// sends at most one request that succeeds.
        /// </summary>
        private bool _isDataSent;

        public NotAuthorizedPushTokenSender(
            ICIdConnection cIdConnection,
            ICIdAuthenticationService authenticationService,
            IPlatformKindProvider platformKindProvider,
            ICurrentCultureService currentCultureService,
            IPushTokenPersistenceService pushTokenPersistenceService,
            IBuildConfiguration buildConfiguration,
            IUserTimeOffsetService userTimeOffsetService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            ThreadAssert.IsMain();

            _cIdConnection = cIdConnection;
            _authenticationService = authenticationService;
            _platformKindProvider = platformKindProvider;
            _currentCultureService = currentCultureService;
            _pushTokenPersistenceService = pushTokenPersistenceService;
            _buildConfiguration = buildConfiguration;
            _userTimeOffsetService = userTimeOffsetService;
            _operation = singularAsyncOperationFactory.Create(nameof(NotAuthorizedPushTokenSender), TryToSendTokenAsync);
            _pushTokenPersistenceService.TokenChanged += TryToSendToken;
            _cIdConnection.IsReadyChanged += TryToSendToken;
            _userTimeOffsetService.TimeOffsetChanged += TryToSendToken;

            TryToSendToken();
        }

        private async Task TryToSendTokenAsync(IPublicCancellationToken token)
        {
            if (_isDataSent)
            {
                return;
            }

            // This check comes before any connect, so a missing token never opens a connection.
            if (_pushTokenPersistenceService.Token.IsNullOrEmpty())
            {
                _logger.Info("Skip push token sending. _cIdMainConnectionManager.IsReady. Push token is null or empty.");
                return;
            }

            // None of the subscribed events fires when the login state changes, so a send skipped
            // here waits for another trigger.
            if (_authenticationService.IsUserWasLoggedIn())
            {
                _logger.Info("Skip push token sending. User was logged in.");
                return;
            }

            // A connect is requested and this run ends; when the ready state changes,
            // IsReadyChanged starts the operation again and the send is retried.
            if (_cIdConnection.IsNotReady())
            {
                _cIdConnection.Connect();
                _logger.Info($"Skip push token sending. _cIdMainConnectionManager.IsReady: {_cIdConnection.IsReady}");
                return;
            }

            // TimezoneShift holds the offset in whole milliseconds, and the cast truncates toward
            // zero: an offset of +3 hours gives 10800000 and −90 minutes gives −5400000. Because
            // the cast is checked, it throws OverflowException rather than wrapping.
            var message = new ProtoCIDUnauthorizedClientSubscribePushTokenReq
            {
                System = _platformKindProvider.IsIos
                    ? ProtoCIDOperationSystem.Ios
                    : ProtoCIDOperationSystem.Android,
                TimezoneShift = checked((long)_userTimeOffsetService.UserTimeOffset.TotalMilliseconds),
                ApplicationId = _buildConfiguration.ApplicationId,
                PreferredLanguage = _currentCultureService.GetCurrentCultureName(),
                RegistrationToken = _pushTokenPersistenceService.Token
            };

            var response = await _cIdConnection.SendRequestAsTask<ProtoCIDUnauthorizedClientSubscribePushTokenRes>(
                message, token);

            // On failure _isDataSent stays false and the connection stays open, so the next
            // trigger repeats the full check-and-send sequence.
            if (!response.Succeed)
            {
                _logger.Info($"Error happened when tried to subscribe for push notification");
                return;
            }

            _isDataSent = true;

            _logger.Info($"Push token sending succeed");

            // The connection is closed only after a successful send.
            _cIdConnection.Disconnect(DisconnectReason.NormalClose);
        }

        private void TryToSendToken()
        {
            // This is the single entry point for the constructor and all three event handlers; the
            // operation runs TryToSendTokenAsync.
            _operation.Start(null, null);
        }

        public void Dispose()
        {
            _operation.Dispose();
            _pushTokenPersistenceService.TokenChanged -= TryToSendToken;
            _cIdConnection.IsReadyChanged -= TryToSendToken;
            _userTimeOffsetService.TimeOffsetChanged -= TryToSendToken;
        }
    }
}
