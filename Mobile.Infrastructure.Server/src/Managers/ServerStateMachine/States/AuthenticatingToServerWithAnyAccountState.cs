/*
 * Tries the cached loginable accounts one at a time, live accounts first, until one authenticates.
 * Enter builds the queue, subscribes to the trading connection and the shared timeout timer, and
 * starts the first attempt. Each new account gets its broker's GUI settings applied on the main
 * thread before the timer starts and Authenticate is called. On success the account is stored and
 * persisted as desired, and the machine moves to the dialog state. Token errors drop the account
 * from the cache and move to the next one. Timeouts and disconnects retry the current account.
 * Exit cancels the private token and removes every handler.
 */
using System.Collections.Generic;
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
	public sealed class AuthenticatingToServerWithAnyAccountState : ServerConnectionStateBase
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

		/// <summary>
		/// Accounts not yet tried. Enter replaces this queue each time, so the empty one from the
		/// constructor is never read for an attempt.
		/// </summary>
		private Queue<ICIdTraderAccount> _accountsQueue;
		/// <summary>
		/// Account of the attempt in progress. Success, retries and token-error removal all read
		/// it, and only dequeuing changes it.
		/// </summary>
		private ICIdTraderAccount _currentAccount;

		public AuthenticatingToServerWithAnyAccountState(IServerConnectionStateContext context,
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
			_tradingConnection = tradingConnection;
			_desiredAccountStorage = desiredAccountStorage;
			_guiSettingsStorageUpdater = guiSettingsStorageUpdater;
			_traderAccountFromCacheRemover = traderAccountFromCacheRemover;
			_mainThreadDispatcher = mainThreadDispatcher;
			_tradingConnectionDelayProvider = tradingConnectionDelayProvider;
			_delayService = delayService;
			_privateCancellationToken = privateCancellationTokenFactory.Create();

			_accountsQueue = new Queue<ICIdTraderAccount>();
		}

		public override ServerConnectionState ConnectionState => ServerConnectionState.Disconnected;
		public override string Name => "AuthenticatingToServerWithAnyAccountState";

		public override void Enter()
		{
			// With no accounts there is nothing to try, so Enter leaves before subscribing to
			// anything.
			if (_loginableCachedAccountRepository.Accounts.Count == 0)
			{
				_logger.Info($"{Name}: No accounts found, something totally wrong happened, moving to disconnected state.");
				Transition.MoveToDisconnectedState(DisconnectReason.NoLinkedAccounts);
				return;
			}

			// Sorting by a bool in descending order puts true before false, and OrderByDescending
			// is stable. For example, [demo A, live B, demo C] becomes [B, A, C].
			_accountsQueue = new Queue<ICIdTraderAccount>(_loginableCachedAccountRepository.Accounts.OrderByDescending(account => account.IsLive));

			_tradingConnection.Authenticated += OnAuthenticated;
			_tradingConnection.Disconnected += OnDisconnected;
			_tradingConnection.AuthenticateFailed += OnAuthFailed;

			// Only the handler is attached here. The timer itself starts in TryToAuthenticate,
			// after the GUI settings are applied.
			TimeoutTimer.Tick += OnTimeoutElapsed;
			_logger.Info($"{Name}: Connecting timeout timer has been started.");

			TryToAuthenticateWithNextAccount();
		}

		private void TryToAuthenticateWithNextAccount()
		{
			// An empty queue means every account has been tried, so the state gives up with
			// NoLinkedAccounts.
			if (!_accountsQueue.TryDequeue(out var accountToAuthenticate))
			{
				_logger.Info($"{Name}: No more accounts to try, moving to disconnected state.");
				Transition.MoveToDisconnectedState(DisconnectReason.NoLinkedAccounts);
				return;
			}

			_currentAccount = accountToAuthenticate;

			_logger.Info(string.Format("{0}: Trying to authenticate with next account: {1}.", Name, _currentAccount.PellaroTraderAccountId));
			// The task returned by TryToAuthenticate is not awaited. The work runs through the
			// main-thread dispatcher with the private token that Exit cancels.
			_mainThreadDispatcher.ExecuteAsync(() => { TryToAuthenticate(); }, token: _privateCancellationToken.PublicToken);
		}

		private async Task TryToAuthenticate()
		{
			// The settings are applied before the timer starts, so the timeout covers only the
			// authentication call.
			await _guiSettingsStorageUpdater.ApplyAsync(_currentAccount.BrokerName, _privateCancellationToken.PublicToken);

			TimeoutTimer.Start();

			_tradingConnection.Authenticate(_currentAccount);
		}

		private void OnAuthenticated()
		{
			// Stores and persists the account that worked, so that ServerDisconnectedState can
			// later go straight to the desired-account state.
			_desiredAccountStorage.SetDesiredPellaroTraderAccountId(_currentAccount.PellaroTraderAccountId);
			_desiredAccountStorage.PersistDesiredAccount();

			// Success here leads to the dialog state, not directly to the authenticated state.
			Transition.MoveToShowAnotherAccountDialogState();
		}

		private void OnAuthFailed(AuthenticationError authenticationError)
		{
			// The timer is stopped first so it cannot tick while the failure is handled. Retrying
			// branches start it again.
			TimeoutTimer.Stop();

			_logger.Info($"{Name}: OnAuthFailed, authenticationError: {authenticationError}");

			switch (authenticationError)
			{
				// A timeout retries the same account and leaves the queue unchanged.
				case AuthenticationError.Timeout:
					TryToReauthenticate();
					break;
				case AuthenticationError.AccessTokenExpired:
				case AuthenticationError.InvalidAccessToken:
					// The account is removed from the cache before the next one is tried, so a
					// later Enter will not queue it again.
					_traderAccountFromCacheRemover.RemoveAccountIfExist(_currentAccount.PellaroTraderAccountId);
					TryToAuthenticateWithNextAccount();
					break;

				case AuthenticationError.Other:
				case AuthenticationError.UnknownMessage:
				default:
					TryToAuthenticateWithNextAccount();
					break;
			}
		}

		private void OnDisconnected(DisconnectReason disconnectReason)
		{
			_logger.Info($"{Name}: OnDisconnected, disconnectReason: {disconnectReason}");

			// Inside the dispatched work, the token is checked before and after the optional
			// delay, because Exit may cancel it while the delay runs.
			TimeoutTimer.Stop();
			_mainThreadDispatcher.ExecuteAsync(async () =>
			{
				if (_privateCancellationToken.IsCanceled)
				{
					return;
				}

				if (disconnectReason == DisconnectReason.AuthenticationFailed)
				{
					// Only an AuthenticationFailed disconnect waits the provider's delay before
					// retrying. Other reasons retry at once.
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
		/// A timeout retries the current account on the main thread and stays in this state.
		/// </summary>
		private void OnTimeoutElapsed()
		{
			_logger.Info($"{Name}: Connecting timeout elapsed. Go to disconnected state and raise need reconnection event.");

			TimeoutTimer.Stop();

			_mainThreadDispatcher.ExecuteAsync(TryToReauthenticate, token: _privateCancellationToken.PublicToken);
		}

		/// <summary>
		/// Used by timeouts, disconnects and the Timeout error. It skips the GUI settings step and
		/// restarts the timer before each call.
		/// </summary>
		private void TryToReauthenticate()
		{
			TimeoutTimer.Start();

			_tradingConnection.Authenticate(_currentAccount);
		}

		public override void Exit()
		{
			// The token is cancelled first so that dispatched work and pending delays return. Then
			// the timer stops and all four handlers are removed, so this state no longer reacts
			// after the machine has left it.
			_privateCancellationToken.TryCancel();
			TimeoutTimer.Stop();

			TimeoutTimer.Tick -= OnTimeoutElapsed;
			_tradingConnection.Authenticated -= OnAuthenticated;
			_tradingConnection.AuthenticateFailed -= OnAuthFailed;
			_tradingConnection.Disconnected -= OnDisconnected;
		}
	}
}
