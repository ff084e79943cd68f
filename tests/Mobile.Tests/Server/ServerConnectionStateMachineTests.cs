/*
 * Tests ServerConnectionStateMachine through its transition object. The fake Transition only
 * raises MovedToState from MoveTo, and the machine reacts by exiting the current state, entering
 * the new one and raising Authenticated. All states and handlers write to one shared log list, so
 * the order of Enter, Exit and events can be asserted. A third test drives
 * WaitForCloudAccountsState on its own with fakes.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Server.Managers.CidStateMachine;
using Mobile.Infrastructure.Server.Managers.CidStateMachine.States;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Server
{
    public class ServerConnectionStateMachineTests
    {
        private sealed class Transition : IServerConnectionStateTransition
        {
            /// <summary>
            /// This event is the only route by which the tests reach the machine.
            /// </summary>
            public event Action<IServerConnectionState> MovedToState;

            public void MoveTo(IServerConnectionState state) => MovedToState?.Invoke(state);

            /// <summary>
            /// The named moves do nothing here. The tests pass states to MoveTo directly.
            /// </summary>
            public void MoveToDisconnectedState(DisconnectReason disconnectReason) { }
            public void MoveToAuthenticatedState() { }
            public void MoveToAuthenticatingToServerWithDesiredAccountState() { }
            public void MoveToAuthenticatingToServerWithAnyAccountState() { }
            public void MoveToShowAnotherAccountDialogState() { }
        }

        /// <summary>
        /// Writes "enter"/"exit" with its Name into the shared log. The machine uses Name to spot a
        /// repeated state, as the second test shows.
        /// </summary>
        private sealed class State : IServerConnectionState
        {
            private readonly List<string> _log;

            public State(string name, ServerConnectionState connectionState, List<string> log)
            {
                Name = name;
                ConnectionState = connectionState;
                _log = log;
            }

            public ServerConnectionState ConnectionState { get; }
            public string Name { get; }

            public void Enter() => _log.Add("enter " + Name);
            public void Exit() => _log.Add("exit " + Name);
        }

        [Fact]
        public void MoveToAuthenticatedStateExitsOldStateEntersNewOneAndRaisesAuthenticated()
        {
            var log = new List<string>();
            var transition = new Transition();
            var machine = new ServerConnectionStateMachine(transition);
            // The handler reads machine.ConnectionState when the event fires, so the log also
            // shows that the state is already Authenticated by then.
            machine.Authenticated += () => log.Add("authenticated " + machine.ConnectionState);
            // No state is current yet, so this first state is only entered and nothing is exited.
            transition.MoveTo(new State("Connecting", ServerConnectionState.Disconnected, log));

            // The second state has a different name, so the machine switches to it.
            transition.MoveTo(new State("LoggedIn", ServerConnectionState.Authenticated, log));

            // The order is: exit the old state, enter the new one, then raise Authenticated.
            Assert.Equal(
                new[] { "enter Connecting", "exit Connecting", "enter LoggedIn", "authenticated Authenticated" },
                log);
        }

        [Fact]
        public void MoveToStateWithCurrentNameKeepsCurrentStateAndRaisesNothing()
        {
            var log = new List<string>();
            var transition = new Transition();
            var machine = new ServerConnectionStateMachine(transition);
            var raised = 0;
            machine.Authenticated += () => raised++;
            transition.MoveTo(new State("LoggedIn", ServerConnectionState.Authenticated, log));

            // A new instance with the same name. The log gains no exit and no enter, and raised
            // stays 1, so the states are compared by name and not by reference.
            transition.MoveTo(new State("LoggedIn", ServerConnectionState.Authenticated, log));

            Assert.Equal(new[] { "enter LoggedIn" }, log);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void WaitForCloudAccountsStateEnteredWithAccountsAlreadyListedMovesOnToChooseOne()
        {
            // The repository is already ready and holds an account, so no later change will come.
            var accounts = new RepositoryItemsCollection<ICIdTraderAccount>(ThreadKind.NotImportant);
            // The account id 7 is read through the fake's "PellaroTraderAccountId" answer.
            accounts.Add(Fake.Of<ICIdTraderAccount>(("PellaroTraderAccountId", 7L)));
            var repository = Fake.Of<ILoginableLinkedAccountRepository>(("IsReady", true), ("Accounts", accounts));
            var moves = new List<string>();
            // Records each MoveToUpdateDesiredTradingAccountState call. A null first argument is
            // logged as "any".
            var transition = Fake.Of<ICidConnectionStateTransition>(("MoveToUpdateDesiredTradingAccountState", (Func<object[], object>)(args => { moves.Add("update desired " + (args[0] ?? "any")); return null; })));
            var state = new WaitForCloudAccountsState(repository);
            // Initialize hands over the manager and the transition, and it must come before Enter.
            state.Initialize(Fake.Of<ICIdMainConnectionManager>(), transition);

            state.Enter();

            // Exactly one move, with no specific account chosen. Enter acted on the accounts
            // already present, without waiting for a change.
            Assert.Equal(new[] { "update desired any" }, moves);
        }
    }
}
