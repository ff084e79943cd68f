/*
 * Authenticates with the single cached account whose id equals the stored desired id. Enter looks
 * up that account, throws if it is missing, subscribes to the trading connection and the timeout
 * timer, and queues the first attempt on the main thread. A successful attempt persists the
 * desired account and moves to the authenticated state. Token errors remove the account, clear the
 * desired id and fall back to the any-account state. Other errors fall back without removing
 * anything. Timeouts and disconnects retry the same account. Exit cancels the private token and
 * removes every handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Mobile.Infrastructure.Server.Account;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.Connections;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
	public sealed class AuthenticatingToServerWithDesiredAccountState : ServerConnectionStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerConnectionStateMachine");

		private readonly IDelayService _delayService;
		private readonly IDesiredAccountStorage _desiredAccountStorage;
		private readonly IGuiSettingsStorageUpdater _guiSettingsStorageUpdater;
		private readonly ILoginableCachedAccountRepository _loginableCachedAccountRepository;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IPrivateCancellationToken _privateCancellationToken;
		private readonly ITraderAccountFromCacheRemover _traderAccountFromCacheRemover;
		private readonly ITradingConnection _tradingConnection;
		private readonly ITradingConnectionDelayProvider _tradingConnectionDelayProvider;

		private ICIdTraderAccount _desiredAccount;

		public AuthenticatingToServerWithDesiredAccountState(IServerConnectionStateContext context,
		                                                     ILoginableCachedAccountRepository loginableCachedAccountRepository,
		                                                     IDesiredAccountStorage desiredAccountStorage,
		                                                     ITradingConnection tradingConnection,
		                                                     IGuiSettingsStorageUpdater guiSettingsStorageUpdater,
		                                                     ITraderAccountFromCacheRemover traderAccountFromCacheRemover,
		                                                     IMainThreadDispatcher mainThreadDispatcher,
		                                                     IPrivateCancellationTokenFactory privateCancellationTokenFactory,
		                                                     ITradingConnectionDelayProvider tradingConnectionDelayProvider,
		                                                     IDelayService delayService)
			: base(context)
		{
			_loginableCachedAccountRepository = loginableCachedAccountRepository;
			_desiredAccountStorage = desiredAccountStorage;
			_traderAccountFromCacheRemover = traderAccountFromCacheRemover;
			_tradingConnection = tradingConnection;
			_guiSettingsStorageUpdater = guiSettingsStorageUpdater;
			_mainThreadDispatcher = mainThreadDispatcher;
			_tradingConnectionDelayProvider = tradingConnectionDelayProvider;
			_delayService = delayService;
			_privateCancellationToken = privateCancellationTokenFactory.Create();
		}

		public override ServerConnectionState ConnectionState => ServerConnectionState.Disconnected;
		public override string Name => "AuthenticatingToServerWithDesiredAccountState";

		public override void Enter()
		{
			// If the storage holds no desired id, or holds one that is not in the list,
			// FirstOrDefault returns null.
			_desiredAccount = _loginableCachedAccountRepository.Accounts.FirstOrDefault(account => account.PellaroTraderAccountId == _desiredAccountStorage.DesiredPellaroTraderAccountId);

			if (_desiredAccount == null)
			{
				// ServerDisconnectedState moves here only after finding the desired id in this
				// same list. If the lookup fails anyway, Enter throws before subscribing to
				// anything.
				throw new InvalidOperationException("Previous state for some reason failed to sync desired account with linked accounts.");
			}

			_tradingConnection.Authenticated += OnAuthenticated;
			_tradingConnection.Disconnected += OnDisconnected;
			_tradingConnection.AuthenticateFailed += OnAuthFailed;

			TimeoutTimer.Tick += OnTimeoutElapsed;
			_logger.Info($"{Name}: Connecting timeout timer has been started.");

			// The timer is not started here. TryToAuthenticate starts it after the broker's GUI
			// settings are applied.
			_mainThreadDispatcher.ExecuteAsync(() => { TryToAuthenticate(); }, token: _privateCancellationToken.PublicToken);
		}

		private async Task TryToAuthenticate()
		{
			// Settings are applied before the timer starts, so the timeout measures only the
			// authentication.
			await _guiSettingsStorageUpdater.ApplyAsync(_desiredAccount.BrokerName, _privateCancellationToken.PublicToken);

			TimeoutTimer.Start();

			_tradingConnection.Authenticate(_desiredAccount);
		}

		private void OnAuthenticated()
		{
			// The desired id is already set in storage, so success only persists it. The machine
			// then goes straight to the authenticated state with no dialog.
			_desiredAccountStorage.PersistDesiredAccount();
			Transition.MoveToAuthenticatedState();
		}

		private void OnAuthFailed(AuthenticationError authenticationError)
		{
			// The timer is stopped before the error is handled. Only the Timeout branch starts it
			// again.
			TimeoutTimer.Stop();

			_logger.Info($"{Name}: OnAuthFailed, authenticationError: {authenticationError}");

			switch (authenticationError)
			{
				// A timeout retries the same desired account.
				case AuthenticationError.Timeout:
					TryToReauthenticate();
					break;
				case AuthenticationError.AccessTokenExpired:
				case AuthenticationError.InvalidAccessToken:
					// The account is removed from the cache, and the desired id is cleared before
					// the transition. The any-account state then starts from the remaining
					// accounts, and ServerDisconnectedState will not look for the removed id
					// again.
					_traderAccountFromCacheRemover.RemoveAccountIfExist(_desiredAccount.PellaroTraderAccountId);
					_desiredAccountStorage.Reset();
					Transition.MoveToAuthenticatingToServerWithAnyAccountState();
					break;
				case AuthenticationError.Other:
				case AuthenticationError.UnknownMessage:
				default:
					// The account stays cached and the desired id is kept, so the any-account
					// queue still includes this account.
					Transition.MoveToAuthenticatingToServerWithAnyAccountState();
					break;
			}
		}

		private void OnDisconnected(DisconnectReason disconnectReason)
		{
			_logger.Info($"{Name}: OnDisconnected, disconnectReason: {disconnectReason}. Trying to reauthenticate to the same account");

			TimeoutTimer.Stop();
			// The token is checked both before and after the optional delay, so a cancel from Exit
			// during the wait stops the retry.
			_mainThreadDispatcher.ExecuteAsync(async () =>
			{
				if (_privateCancellationToken.IsCanceled)
				{
					return;
				}

				if (disconnectReason == DisconnectReason.AuthenticationFailed)
				{
					// Only an AuthenticationFailed disconnect waits the provider's delay between
					// attempts.
					await _delayService.Delay(_tradingConnectionDelayProvider.GetDelayBetweenAttempts(), _privateCancellationToken.PublicToken).HandleCancellation();
				}

				if (_privateCancellationToken.IsCanceled)
				{
					return;
				}

				TryToReauthenticate();
			}, token: _privateCancellationToken.PublicToken);
		}

		/// <summary>
		/// A timeout does not change the state. It queues another attempt for the same account on
		/// the main thread.
		/// </summary>
		private void OnTimeoutElapsed()
		{
			_logger.Info($"{Name}: Connecting timeout elapsed. Trying to reauthenticate. to the same account");

			TimeoutTimer.Stop();

			_mainThreadDispatcher.ExecuteAsync(TryToReauthenticate, token: _privateCancellationToken.PublicToken);
		}

		/// <summary>
		/// Shared retry path: it restarts the timer and authenticates again without applying GUI
		/// settings a second time.
		/// </summary>
		private void TryToReauthenticate()
		{
			TimeoutTimer.Start();

			_tradingConnection.Authenticate(_desiredAccount);
		}

		public override void Exit()
		{
			// Cancelling first stops queued dispatcher work and pending delays. Then the timer
			// stops and every handler added in Enter is removed.
			_privateCancellationToken.Cancel();
			TimeoutTimer.Stop();

			TimeoutTimer.Tick -= OnTimeoutElapsed;
			_tradingConnection.Authenticated -= OnAuthenticated;
			_tradingConnection.AuthenticateFailed -= OnAuthFailed;
			_tradingConnection.Disconnected -= OnDisconnected;
		}
	}
}
