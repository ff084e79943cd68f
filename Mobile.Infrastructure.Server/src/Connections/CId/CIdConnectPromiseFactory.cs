/*
 * Builds promises that wait for an ICIdConnection to become ready, and offers a task-based connect
 * capped at 120 seconds. The promise attaches readiness and disconnect handlers, then calls
 * Connect, and completes once on whichever event comes first; Cleanup removes both handlers.
 * ConnectWith120SecondsTimeout wraps that promise with a timer from the power-consuming
 * main-thread timer factory. It then maps the outcome onto the three ConnectionResult values.
 */
namespace Mobile.Infrastructure.Server.Connections.CId
{
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Core.Tools.Threading.Timers.PowerConsuming;
    using Mobile.Domain.CId;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Connection.Promises;
    using Mobile.Domain.Promises;
    using System;
    using System.Threading.Tasks;

    [Export(typeof(ICIdConnectPromiseFactory))]
    public sealed class CIdConnectPromiseFactory : ICIdConnectPromiseFactory
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(120);

        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

        public CIdConnectPromiseFactory(IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
        }

        public IPromise<PromiseResult> Create(ICIdConnection connection, IPublicCancellationToken publicCancellationToken)
        {
            // The promise starts connecting as it is constructed, so calling Create is enough to
            // begin a connect.
            return new CIdConnectPromise(connection, publicCancellationToken);
        }

        /// <summary>
        /// The timeout result carries a TimeoutError; any other failure is OtherError.
        /// </summary>
        public async Task<ConnectionResult> ConnectWith120SecondsTimeout(ICIdConnection connection, IPublicCancellationToken token)
        {
            var result = await Create(connection, token).WrapWithTimeout(_timerFactory, ConnectTimeout);

            if (result.Succeed)
            {
                return ConnectionResult.Success;
            }

            // Only a PromiseResultWithResponse whose Error is a TimeoutError counts as a timeout;
            // a plain failure, such as one from a disconnect, becomes OtherError.
            return result is PromiseResultWithResponse { Error: TimeoutError } ? ConnectionResult.Timeout : ConnectionResult.OtherError;
        }

        /// <summary>
        /// Succeeds as soon as the connection is ready (at once if it already is) and fails on
        /// the first disconnect.
        /// </summary>
        private sealed class CIdConnectPromise : Promise<PromiseResult>
        {
            private readonly ICIdConnection _connection;

            public CIdConnectPromise(ICIdConnection connection, IPublicCancellationToken cancellationToken) : base(cancellationToken)
            {
                _connection = connection;

                // When the connection is already ready, no handlers are attached and Connect is
                // not called.
                if (_connection.IsReady)
                {
                    RaiseCompleted(PromiseResult.Success);
                    return;
                }

                // The handlers are attached before Connect, so an event raised during Connect
                // still reaches this promise.
                _connection.IsReadyChanged += OnIsReadyChanged;
                _connection.Disconnected += OnDisconnected;
                _connection.Connect();
            }

            private void OnIsReadyChanged()
            {
                // The IsCompleted checks keep a late event from completing the promise twice. A
                // readiness change to false is ignored here; only Disconnected fails the promise.
                if (_connection.IsReady && !IsCompleted)
                {
                    RaiseCompleted(PromiseResult.Success);
                }
            }

            private void OnDisconnected(DisconnectReason disconnectReason)
            {
                if (!IsCompleted)
                {
                    RaiseCompleted(PromiseResult.Failure);
                }
            }

            protected override void Cleanup()
            {
                _connection.IsReadyChanged -= OnIsReadyChanged;
                _connection.Disconnected -= OnDisconnected;
                base.Cleanup();
            }
        }
    }
}
