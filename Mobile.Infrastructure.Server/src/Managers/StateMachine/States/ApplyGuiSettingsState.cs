/*
 * Applies a broker's GUI settings asynchronously when the state is entered, then moves on. On
 * failure it moves to AllConnectionsDisconnectedState; on success the concrete subclass chooses
 * the successor. The original-broker variant takes the broker name from the build configuration
 * and continues to automatic trading-account creation. The trader-account variant takes the
 * account's broker name and continues to the authenticated-to-server fork. A private cancellation
 * token created for each state instance lets Exit cancel an apply that is still running.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public abstract class ApplyGuiSettingsState : ConnectionStateBase
    {
        [NotNull] private readonly string _brokerName;
        [NotNull] private readonly IGuiSettingsStorageUpdater _guiSettingsStorageUpdater;
        [NotNull] private readonly IPrivateCancellationToken _privateCancellationToken;

        protected ApplyGuiSettingsState(string name, string brokerName, IGuiSettingsStorageUpdater guiSettingsStorageUpdater,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(name)
        {
            _brokerName = brokerName;
            _guiSettingsStorageUpdater = guiSettingsStorageUpdater;
            // The token belongs to this instance only; each move builds a new state, so a token is
            // not shared between states.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// This is async void, so the state machine's call to Enter returns at the first await. The
        /// move to the next state happens later, from the continuation, through this state's own
        /// Transition.
        /// </summary>
        public override async void Enter()
        {
            base.Enter();

            var applyGuiSettingsResult = await _guiSettingsStorageUpdater.ApplyAsync(_brokerName, _privateCancellationToken.PublicToken);

            if (applyGuiSettingsResult.Succeed)
            {
                OnGuiSettingsLoaded();
            }
            else
            {
                OnGuiSettingsLoadingFailed();
            }
        }

        protected abstract void OnGuiSettingsLoaded();

        public override void Exit()
        {
            base.Exit();
            
            // Cancels the pending ApplyAsync through the public token it was given in Enter.
            _privateCancellationToken.TryCancel();
        }

        private void OnGuiSettingsLoadingFailed()
        {
            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }

    public class ApplyOriginalBrokerGuiSettingsState : ApplyGuiSettingsState
    {
        /// <summary>
        /// The broker name is read from the build configuration once, at construction.
        /// </summary>
        public ApplyOriginalBrokerGuiSettingsState([NotNull] IBuildConfiguration buildConfiguration, IGuiSettingsStorageUpdater guiSettingsStorageUpdater, IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(nameof(ApplyOriginalBrokerGuiSettingsState), buildConfiguration.OriginalImmutableSimplifiedName, guiSettingsStorageUpdater, privateCancellationTokenFactory)
        {
        }

        protected override void OnGuiSettingsLoaded()
        {
            Transition.MoveToAutoCreateTradingAccountState();
        }
    }

    public class ApplyTraderAccountBrokerGuiSettingsState : ApplyGuiSettingsState
    {
        public ApplyTraderAccountBrokerGuiSettingsState([NotNull] ICIdTraderAccount account, IGuiSettingsStorageUpdater guiSettingsStorageUpdater, IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(nameof(ApplyTraderAccountBrokerGuiSettingsState), account.BrokerName, guiSettingsStorageUpdater, privateCancellationTokenFactory)
        {
        }

        protected override void OnGuiSettingsLoaded()
        {
            Transition.MoveToAuthenticatedToServerForkState();
        }
    }
}
