/*
 * Creates a new lazy request sender on every call, each sharing the one injected server
 * communicator. Every sender subscribes to the communicator's readiness events as soon as it is
 * built, and the concrete sender implements IDisposable, removing that subscription only in
 * Dispose.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Repositories.Lazy
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(ILazyRepositoryRequestSenderFactory))]
	public class LazyRepositoryRequestSenderFactory : ILazyRepositoryRequestSenderFactory
	{
		private readonly IServerCommunicator _serverCommunicator;

		public LazyRepositoryRequestSenderFactory(IServerCommunicator serverCommunicator)
		{
			_serverCommunicator = serverCommunicator;
		}

		public ILazyRepositoryRequestSender Create<TRequest>(Func<TRequest> requestFactory)
		{
			var lazyRepositoryRequestSender = new LazyRepositoryRequestSender<TRequest>(requestFactory, _serverCommunicator);
			return lazyRepositoryRequestSender;
		}
	}
}
