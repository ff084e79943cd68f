/*
 * Registers the stored push token with the server whenever sending might now succeed: at
 * construction, and when the token changes, the connection becomes ready or the user's time offset
 * changes. Every trigger starts the same singular async operation. That operation skips the send
 * when there is no token or the connection is not ready, and otherwise sends the token with
 * platform, culture, time offset and application id. On a successful response it records
 * LastSentToken and raises TokenSent, and Dispose detaches the three handlers and disposes the
 * operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.User;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Pushes.Token.Sender
{
	[Export(typeof(IPushTokenSender))]
	public sealed class PushTokenSender : IPushTokenSender
	{
		private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger("PushTokenSender");

		private readonly ISingularAsyncOperation _asyncOperation;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdCommunicator _cidCommunicator;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IPlatformKindProvider _platformKindProvider;
		private readonly IPushTokenPersistenceService _pushTokenPersistenceService;
		private readonly IUserTimeOffsetService _userTimeOffsetService;

		public PushTokenSender(
			IPushTokenPersistenceService pushTokenPersistenceService,
			ICIdCommunicator cidCommunicator,
			IPlatformKindProvider platformKindProvider,
			ICurrentCultureService currentCultureService,
			IUserTimeOffsetService userTimeOffsetService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IBuildConfiguration buildConfiguration)
		{
			ThreadAssert.IsMain();

			_buildConfiguration = buildConfiguration;
			_pushTokenPersistenceService = pushTokenPersistenceService;
			_cidCommunicator = cidCommunicator;
			_platformKindProvider = platformKindProvider;
			_currentCultureService = currentCultureService;
			_userTimeOffsetService = userTimeOffsetService;
			_asyncOperation = singularAsyncOperationFactory.Create(nameof(PushTokenSender), TryToSendTokenAsync);

			// Empty rather than null until the first successful send.
			LastSentToken = string.Empty;

			_pushTokenPersistenceService.TokenChanged += TryToSendToken;
			_cidCommunicator.Ready += TryToSendToken;
			_userTimeOffsetService.TimeOffsetChanged += TryToSendToken;

			// Covers a token and a connection already present at construction, since the
			// subscribed events only report later changes.
			TryToSendToken();
		}

		public event Action TokenSent;

		public string LastSentToken { get; private set; }

		private void TryToSendToken()
		{
			_asyncOperation.Start();
		}

		private async Task TryToSendTokenAsync(Core.Tools.Cancellation.IPublicCancellationToken publicCancellationToken)
		{
			// The token is read when the operation runs, not when it was triggered, so the latest
			// stored value is sent.
			var pushToken = _pushTokenPersistenceService.Token;

			if (pushToken.IsNullOrEmpty())
			{
				_logger.Info("Skip push token sending. _cIdMainConnectionManager.IsReady. Push token is null or empty.");
				return;
			}

			if (_cidCommunicator.IsNotReady())
			{
				_logger.Info($"Skip push token sending. _cIdMainConnectionManager.IsReady: {_cidCommunicator.IsReady}");
				return;
			}

			// The platform is iOS or else Android. The time offset is sent in milliseconds, so +3
			// hours gives 10800000, and the checked cast throws OverflowException if the value
			// does not fit a long.
			var request = new ProtoCIDClientSubscribePushTokenReq
			{
				RegistrationToken = pushToken,
				System = _platformKindProvider.IsIos
					? ProtoCIDOperationSystem.CidOperationSystemIos
					: ProtoCIDOperationSystem.CidOperationSystemAndroid,
				Localization = _currentCultureService.GetCurrentCultureName(),
				TimezoneShift = checked((long)_userTimeOffsetService.UserTimeOffset.TotalMilliseconds),
				ApplicationId = _buildConfiguration.ApplicationId
			};

			var response = await _cidCommunicator.SendRequestAsTask<ProtoCIDClientSubscribePushTokenRes>(request, publicCancellationToken);

			// A failed response leaves LastSentToken unchanged and is not retried until one of the
			// triggers fires again.
			if (response.Succeed == false)
			{
				_logger.Info("Error happened when tried to subscribe for push notification");
				return;
			}

			// Records the token read at the start of this attempt.
			LastSentToken = pushToken;

			TokenSent.Raise();

			_logger.Info("Push token sending succeed");
		}

		public void Dispose()
		{
			_pushTokenPersistenceService.TokenChanged -= TryToSendToken;
			_cidCommunicator.Ready -= TryToSendToken;
			_userTimeOffsetService.TimeOffsetChanged -= TryToSendToken;
			_asyncOperation.Dispose();
		}
	}
}
