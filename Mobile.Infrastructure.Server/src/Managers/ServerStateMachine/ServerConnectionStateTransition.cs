/*
 * Builds a new connection state object for each kind of move and publishes it through
 * MovedToState, so whoever subscribes does the actual switch. Each public move method resolves the
 * lazy dependencies that its state needs and then calls MoveTo, which raises the event once. The
 * class keeps no current state of its own. Because it is a singleton, every move reads the same
 * Lazy instances, and once a value has been created, later moves reuse that same object.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Server.Account;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Connections.Server;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    /// <summary>
    /// Every dependency is lazy, so nothing is resolved until a state of that kind is first built;
    /// this also breaks the cycle with the context, which itself holds this transition.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerConnectionStateTransition))]
    public class ServerConnectionStateTransition : IServerConnectionStateTransition
    {
        /// <summary>
        /// Every one of the five moves reads this value and passes it to the state it builds. The
        /// state therefore always gets the context, which it can use to request the next move.
        /// </summary>
        private readonly Lazy<IServerConnectionStateContext> _contextLazy;
        private readonly Lazy<IDelayService> _delayServiceLazy;
        private readonly Lazy<IDesiredAccountStorage> _desiredAccountProviderLazy;
        private readonly Lazy<IGuiSettingsStorageUpdater> _guiSettingsStorageUpdaterLazy;
        private readonly Lazy<ILoginableCachedAccountRepository> _loginableCachedAccountRepositoryLazy;
        private readonly Lazy<IMainThreadDispatcher> _mainThreadDispatcherLazy;
        private readonly Lazy<IPrivateCancellationTokenFactory> _privateCancellationTokenFactoryLazy;
        /// <summary>
        /// This is read only by MoveToShowAnotherAccountDialogState, so it is never resolved unless
        /// the warning state is reached.
        /// </summary>
        private readonly Lazy<IFirstAvailableAccountLoggedInService> _showDialogOnNotDesiredAccountLoggedInServiceLazy;
        private readonly Lazy<ITraderAccountFromCacheRemover> _traderAccountFromCacheRemoverLazy;
        private readonly Lazy<ITradingConnectionDelayProvider>  _tradingConnectionDelayProviderLazy;
        /// <summary>
        /// The authenticated state and both authenticating states read this value, while the
        /// disconnected and warning states do not.
        /// </summary>
        private readonly Lazy<ITradingConnection> _tradingConnectionLazy;
        /// <summary>
        /// This is read only when moving to the authenticated state.
        /// </summary>
        private readonly Lazy<ITradingConnectionProxyProvider> _tradingConnectionProxyProviderLazy;

        /// <summary>
        /// The constructor only stores the lazies and never reads a Value, so building this object
        /// creates none of its dependencies.
        /// </summary>
        public ServerConnectionStateTransition(
            Lazy<IServerConnectionStateContext> contextLazy,
            Lazy<ITradingConnectionProxyProvider> tradingConnectionProxyProviderLazy,
            Lazy<ITradingConnection> tradingConnectionLazy,
            Lazy<ILoginableCachedAccountRepository> loginableCachedAccountRepositoryLazy,
            Lazy<IDesiredAccountStorage> desiredAccountProviderLazy,
            Lazy<IGuiSettingsStorageUpdater> guiSettingsStorageUpdaterLazy,
            Lazy<ITraderAccountFromCacheRemover> traderAccountFromCacheRemoverLazy,
            Lazy<IFirstAvailableAccountLoggedInService> showDialogOnNotDesiredAccountLoggedInServiceLazy,
            Lazy<IMainThreadDispatcher> mainThreadDispatcherLazy,
            Lazy<IPrivateCancellationTokenFactory> privateCancellationTokenFactoryLazy,
            Lazy<ITradingConnectionDelayProvider> tradingConnectionDelayProviderLazy,
            Lazy<IDelayService> delayServiceLazy)
        {
            _contextLazy = contextLazy;
            _tradingConnectionProxyProviderLazy = tradingConnectionProxyProviderLazy;
            _tradingConnectionLazy = tradingConnectionLazy;
            _loginableCachedAccountRepositoryLazy = loginableCachedAccountRepositoryLazy;
            _desiredAccountProviderLazy = desiredAccountProviderLazy;
            _guiSettingsStorageUpdaterLazy = guiSettingsStorageUpdaterLazy;
            _traderAccountFromCacheRemoverLazy = traderAccountFromCacheRemoverLazy;
            _showDialogOnNotDesiredAccountLoggedInServiceLazy = showDialogOnNotDesiredAccountLoggedInServiceLazy;
            _mainThreadDispatcherLazy = mainThreadDispatcherLazy;
            _privateCancellationTokenFactoryLazy = privateCancellationTokenFactoryLazy;
            _tradingConnectionDelayProviderLazy = tradingConnectionDelayProviderLazy;
            _delayServiceLazy = delayServiceLazy;
        }

        /// <summary>
        /// This event is the class's only output, and each move raises it exactly once with the
        /// newly built state.
        /// </summary>
        public event Action<IServerConnectionState> MovedToState;

        public void MoveToDisconnectedState(DisconnectReason disconnectReason)
        {
            // The disconnected state gets the repository and desired account storage as lazies and
            // the rest as values, so those two are resolved only when that state needs them.
            MoveTo(new ServerDisconnectedState(
                disconnectReason,
                _contextLazy.Value,
                _loginableCachedAccountRepositoryLazy,
                _desiredAccountProviderLazy,
                _mainThreadDispatcherLazy.Value));
        }

        public void MoveToAuthenticatedState()
        {
            // The authenticated state gets only the context, the connection and the proxy
            // provider. A first move here therefore resolves the proxy provider but leaves the
            // repository and the storage untouched.
            MoveTo(new ServerAuthenticatedState(
                _contextLazy.Value,
                _tradingConnectionLazy.Value,
                _tradingConnectionProxyProviderLazy.Value));
        }

        /// <summary>
        /// This and the any-account move take the same dependencies; they differ only in the state
        /// type they build.
        /// </summary>
        public void MoveToAuthenticatingToServerWithDesiredAccountState()
        {
            // Ten values are read, which is every dependency except the proxy provider and the
            // first-available service. The first authenticating move creates any of them that are
            // still unresolved. The repository and desired account storage come from the same Lazy
            // instances that the disconnected state holds, so both states see the same objects.
            MoveTo(new AuthenticatingToServerWithDesiredAccountState(
                _contextLazy.Value,
                _loginableCachedAccountRepositoryLazy.Value,
                _desiredAccountProviderLazy.Value,
                _tradingConnectionLazy.Value,
                _guiSettingsStorageUpdaterLazy.Value,
                _traderAccountFromCacheRemoverLazy.Value,
                _mainThreadDispatcherLazy.Value,
                _privateCancellationTokenFactoryLazy.Value,
                _tradingConnectionDelayProviderLazy.Value,
                _delayServiceLazy.Value));
        }

        public void MoveToAuthenticatingToServerWithAnyAccountState()
        {
            // The arguments are the same ten values in the same order as the desired-account move,
            // so a change to one constructor call usually needs the same change here.
            MoveTo(new AuthenticatingToServerWithAnyAccountState(
                _contextLazy.Value,
                _loginableCachedAccountRepositoryLazy.Value,
                _desiredAccountProviderLazy.Value,
                _tradingConnectionLazy.Value,
                _guiSettingsStorageUpdaterLazy.Value,
                _traderAccountFromCacheRemoverLazy.Value,
                _mainThreadDispatcherLazy.Value,
                _privateCancellationTokenFactoryLazy.Value,
                _tradingConnectionDelayProviderLazy.Value,
                _delayServiceLazy.Value));
        }

        public void MoveToShowAnotherAccountDialogState()
        {
            // The warning state receives only the context and the first-available service, so
            // reaching it resolves no connection or repository dependency.
            MoveTo(new ShowWarningFirstAvailableAccountLoggedInState(
                _contextLazy.Value,
                _showDialogOnNotDesiredAccountLoggedInServiceLazy.Value));
        }

        /// <summary>
        /// A new state object is built on every move and handed to the state machine, which may
        /// throw it away if its name matches the current state.
        /// </summary>
        private void MoveTo(IServerConnectionState nextState)
        {
            // With no subscriber the move does nothing.
            MovedToState.Raise(nextState);
        }
    }
}
