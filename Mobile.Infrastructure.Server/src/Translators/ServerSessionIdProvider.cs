/*
 * Counts authentications. SessionId starts at 0 and rises by one on each Authenticated event, so a
 * value captured earlier differs once the connection has authenticated again. It is exported as a
 * singleton, and Dispose detaches the handler.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Singleton, typeof(IServerSessionIdProvider))]
    public sealed class ServerSessionIdProvider : IServerSessionIdProvider, IDisposable
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        public ServerSessionIdProvider(IServerConnectionStatusProvider serverConnectionStatusProvider)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
        }

        public int SessionId { get; private set; }

        private void OnAuthenticated(AuthenticatedArgs args)
        {
            // The first authentication gives 1.
            SessionId++;
        }

        public void Dispose()
        {
            _serverConnectionStatusProvider.Authenticated -= OnAuthenticated;
        }
    }
}
