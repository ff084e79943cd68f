/*
 * Sends a request built by the factory once a caller has asked at least once and the communicator
 * is ready. It sends again on every later readiness change while ready. The handler is subscribed
 * in the constructor and removed only in Dispose.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Repositories.Lazy
{
	public class LazyRepositoryRequestSender<TRequest> : ILazyRepositoryRequestSender, IDisposable
	{
		private readonly Func<TRequest> _requestFactory;
		private readonly IServerCommunicator _serverCommunicator;
		private bool _requestedAtLeastOnce;

		public LazyRepositoryRequestSender(Func<TRequest> requestFactory, IServerCommunicator serverCommunicator)
		{
			_requestFactory = requestFactory;
			_serverCommunicator = serverCommunicator;
			_serverCommunicator.IsReadyChanged += TryToSendRequest;
		}

		public void SendRequestIfNeeded()
		{
			// After the first call this does nothing; later sends come only from IsReadyChanged.
			if (_requestedAtLeastOnce)
			{
				return;
			}
			_requestedAtLeastOnce = true;

			TryToSendRequest();
		}

		private void TryToSendRequest()
		{
			// The flag check stops readiness events that arrive before the first
			// SendRequestIfNeeded from sending anything.
			if (_serverCommunicator.IsReady && _requestedAtLeastOnce)
			{
				// A new request object is built for every send.
				var request = _requestFactory();
				_serverCommunicator.SendRequestWithoutSubscription(request);
			}
		}

		public void Dispose()
		{
			_serverCommunicator.IsReadyChanged -= TryToSendRequest;
		}
	}
}
