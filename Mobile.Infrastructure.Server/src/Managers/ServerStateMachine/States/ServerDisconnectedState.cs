/*
 * Waits until a stored desired id and a non-empty account list allow authentication, then picks
 * which authenticating state to use. Enter stops the timeout timer and attaches one check to the
 * account list's Changed event and to the storage's StorageStateCheckRequested event. It also
 * queues that check on the main thread at above-normal priority. The check moves to the
 * desired-account state when the id is in the list. When the id is not in the list, it resets the
 * id and moves to the any-account state. Exit removes both handlers before the base exit.
 */
using System;
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Mobile.Infrastructure.Server.Account;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
	public class ServerDisconnectedState : ServerConnectionStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerConnectionStateMachine");

		/// <summary>
		/// Both dependencies are Lazy and are resolved on the first read of Value, which happens in
		/// Enter.
		/// </summary>
		private readonly Lazy<IDesiredAccountStorage> _desiredAccountStorageLazy;
		private readonly Lazy<ILoginableCachedAccountRepository> _loginableCachedAccountRepositoryLazy;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		public ServerDisconnectedState(DisconnectReason disconnectReason,
		                               IServerConnectionStateContext context,
		                               Lazy<ILoginableCachedAccountRepository> loginableCachedAccountRepositoryLazy,
		                               Lazy<IDesiredAccountStorage> desiredAccountStorageLazy,
		                               IMainThreadDispatcher mainThreadDispatcher) : base(context)
		{
			_loginableCachedAccountRepositoryLazy = loginableCachedAccountRepositoryLazy;
			_desiredAccountStorageLazy = desiredAccountStorageLazy;
			_mainThreadDispatcher = mainThreadDispatcher;

			_logger.Info($"DisconnectedState constructor, disconnectReason: {disconnectReason}");

			DisconnectReason = disconnectReason;
		}

		public override ServerConnectionState ConnectionState => ServerConnectionState.Disconnected;
		public override string Name => "ServerDisconnectedState";

		/// <summary>
		/// Set from the constructor argument and logged there. This state's own logic does not read
		/// it.
		/// </summary>
		public DisconnectReason DisconnectReason { get; }

		public override void Enter()
		{
			TimeoutTimer.Stop();
			_logger.Info("Connecting timeout timer has been stopped.");

			_loginableCachedAccountRepositoryLazy.Value.Accounts.Changed += TryMoveToAuthenticatingToServer;
			_desiredAccountStorageLazy.Value.StorageStateCheckRequested += TryMoveToAuthenticatingToServer;

			// The queued check covers conditions that already hold when the state is entered,
			// because the events fire only on later changes. It runs with
			// PublicCancellationToken.None instead of a state-owned token.
			_mainThreadDispatcher.ExecuteAsync(TryMoveToAuthenticatingToServer, DispatcherPriority.AboveNormal, PublicCancellationToken.None);
		}

		public override void Exit()
		{
			_loginableCachedAccountRepositoryLazy.Value.Accounts.Changed -= TryMoveToAuthenticatingToServer;
			_desiredAccountStorageLazy.Value.StorageStateCheckRequested -= TryMoveToAuthenticatingToServer;
			base.Exit();
		}

		private void TryMoveToAuthenticatingToServer()
		{
			_logger.Info($"{Name}: has desired account: {_desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId != null && _desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId != 0}");
			if (TestTools.AreEnabled)
			{
				_logger.Info($"{Name}:_desiredAccountStorage.DesiredPellaroTraderAccountId: {_desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId}");
			}

			_logger.Info($"{Name}: Linked accounts count: {_loginableCachedAccountRepositoryLazy.Value.Accounts.Count}");
			// Without a desired id the check waits for a later event.
			if (_desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId == null)
			{
				return;
			}

			// With an empty list the check waits for a Changed event.
			if (_loginableCachedAccountRepositoryLazy.Value.Accounts.Count == 0)
			{
				return;
			}

			if (NoDesiredAccountInAccountList())
			{
				_logger.Info($"{Name}: No desired account in account list, trying to login with any account.");
				if (TestTools.AreEnabled)
				{
					foreach (var account in _loginableCachedAccountRepositoryLazy.Value.Accounts)
					{
						_logger.Info($"Account: PellaroTraderAccountId: {account.PellaroTraderAccountId}, name: {account.AccountName}");
					}
				}

				// The stale desired id is cleared first, so the any-account state can store
				// whichever account succeeds.
				_desiredAccountStorageLazy.Value.Reset();
				Transition.MoveToAuthenticatingToServerWithAnyAccountState();

				return;
			}

			Transition.MoveToAuthenticatingToServerWithDesiredAccountState();
		}

		/// <summary>
		/// All returns true when no account has the desired id. For example, ids [5, 7] give true
		/// for desired 9 and false for desired 7. The count check above means an empty list never
		/// reaches this point.
		/// </summary>
		private bool NoDesiredAccountInAccountList()
		{
			return _loginableCachedAccountRepositoryLazy.Value
			                                     .Accounts.All(account => account.PellaroTraderAccountId != _desiredAccountStorageLazy.Value.DesiredPellaroTraderAccountId);
		}
	}
}
