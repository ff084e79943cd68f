using System;
using System.Collections.Generic;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine;
using Xunit;

namespace Mobile.Tests.Server
{
    public class ServerConnectionStateMachineTests
    {
        private sealed class Transition : IServerConnectionStateTransition
        {
            public event Action<IServerConnectionState> MovedToState;

            public void MoveTo(IServerConnectionState state) => MovedToState?.Invoke(state);

            public void MoveToDisconnectedState(DisconnectReason disconnectReason) { }
            public void MoveToAuthenticatedState() { }
            public void MoveToAuthenticatingToServerWithDesiredAccountState() { }
            public void MoveToAuthenticatingToServerWithAnyAccountState() { }
            public void MoveToShowAnotherAccountDialogState() { }
        }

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
            machine.Authenticated += () => log.Add("authenticated " + machine.ConnectionState);
            transition.MoveTo(new State("Connecting", ServerConnectionState.Disconnected, log));

            transition.MoveTo(new State("LoggedIn", ServerConnectionState.Authenticated, log));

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

            transition.MoveTo(new State("LoggedIn", ServerConnectionState.Authenticated, log));

            Assert.Equal(new[] { "enter LoggedIn" }, log);
            Assert.Equal(1, raised);
        }
    }
}
