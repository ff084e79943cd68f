/*
 * Shared base for the connection states. It stores the name and a logger named after it, and
 * receives the context and transition from Initialize. Enter and Exit attach and detach the CId
 * connection Ready and NotReady handlers that subclasses override. By default a state refuses
 * logins: CanLoginToServer gives false and LoginToServer gives a promise carrying
 * ConnectionFailedResult.StateError. DisconnectFromServer goes straight to the server connection
 * manager. Initialize must run before Enter, since Enter reads Context.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public abstract class ConnectionStateBase : IConnectionState
    {
        /// <summary>
        /// Set by Exit and never cleared, which lets subclasses see whether the state has been
        /// left.
        /// </summary>
        protected bool Exited { get; private set; }
        protected readonly ILogger Logger;

        protected ConnectionStateBase(string name)
        {
            Name = name;
            Logger = LoggerFactory.GetClassLogger(name);
        }

        public IConnectionStateContext Context { get; private set; }
        public IConnectionStateTransition Transition { get; private set; }
        
        public void Initialize([NotNull] IConnectionStateContext context, [NotNull] IConnectionStateTransition transition)
        {
            Context = context;
            Transition = transition;
        }
        
        public virtual void Enter()
        {
            Context.CIdMainConnectionManager.Ready += OnCIdConnectionReady;
            Context.CIdMainConnectionManager.NotReady += OnCIdConnectionNotReady;
        }

        public virtual void Exit()
        {
            Context.CIdMainConnectionManager.Ready -= OnCIdConnectionReady;
            Context.CIdMainConnectionManager.NotReady -= OnCIdConnectionNotReady;
            
            Exited = true;
        }

        public string Name { get; }
        public virtual bool CanLoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            return false;
        }
        
        public virtual IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            // The promise is built around a StateError result rather than left pending for a later
            // state.
            return new Promise<AuthenticationActionResult>(new AuthenticationActionResult(ConnectionFailedResult.StateError));
        }

        public event Action CanLoginToServerChanged;
        public virtual void DisconnectFromServer(DisconnectReason reason)
        {
            // The state itself does not move here. States that react to the server connection
            // becoming not ready, such as AllConnectionsReadyState, do so through their own
            // handlers.
            Context.ServerConnectionManager.Disconnect(reason);
        }

        protected virtual void OnCIdConnectionReady()
        {
            Logger.Info("OnCIdConnectionReady");
        }
        
        protected virtual void OnCIdConnectionNotReady()
        {
            Logger.Info("OnCIdConnectionNotReady");
        }

        /// <summary>
        /// Subclasses call this; the machine relays it only while this state is current, because it
        /// unsubscribes on exit.
        /// </summary>
        protected void RaiseCanLoginToServerChanged()
        {
            CanLoginToServerChanged.Raise();
        }
    }
}
