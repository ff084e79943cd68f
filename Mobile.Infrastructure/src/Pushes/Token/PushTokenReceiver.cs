/*
 * Keeps the persisted push token in step with the token source: on construction, on the refresh
 * event and on the push library's Ready event, it fetches the current token and stores it in the
 * persistence service. The fetch is skipped while the library is not ready, so the constructor's
 * own call does nothing until Ready fires. Dispose removes both handlers.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Pushes.Token
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope, typeof(IPushTokenReceiver))]
    public class PushTokenReceiver : IPushTokenReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PushTokenReceiver");

        private readonly IPushTokenLibrary _pushTokenLibrary;
        private readonly IPushTokenPersistenceService _pushTokenPersistenceService;
        private readonly IPushTokenRefreshEventSource _pushTokenRefreshEventSource;
        private readonly IPushTokenSource _pushTokenSource;

        public PushTokenReceiver(
            IPushTokenLibrary pushTokenLibrary,
            IPushTokenRefreshEventSource pushTokenRefreshEventSource,
            IPushTokenSource pushTokenSource,
            IPushTokenPersistenceService pushTokenPersistenceService)
        {
            _pushTokenLibrary = pushTokenLibrary;
            _pushTokenRefreshEventSource = pushTokenRefreshEventSource;
            _pushTokenSource = pushTokenSource;
            _pushTokenPersistenceService = pushTokenPersistenceService;
            _pushTokenRefreshEventSource.Refreshed += TryToUpdateToken;
            _pushTokenLibrary.Ready += TryToUpdateToken;
            TryToUpdateToken();
        }

        /// <summary>
        /// This is async void because it is attached directly as an event handler, so no caller
        /// awaits it or sees an exception raised after the await.
        /// </summary>
        private async void TryToUpdateToken()
        {
            // The constructor and both event sources must call this on the main thread.
            ThreadAssert.IsMain();

            // This guard makes early calls harmless; the Ready subscription re-runs the method
            // once the library becomes usable.
            if (_pushTokenLibrary.IsNotReady())
            {
                return;
            }

            var token = await _pushTokenSource.GetTokenAsync();

            _logger.Info(
                $"Updating push token from '{_pushTokenPersistenceService.Token.SecureString()}' to '{token.SecureString()}'");
            // The fetched token is stored without comparing it to the old one.
            _pushTokenPersistenceService.Token = token;
        }

        public void Dispose()
        {
            _pushTokenRefreshEventSource.Refreshed -= TryToUpdateToken;
            _pushTokenLibrary.Ready -= TryToUpdateToken;
        }
    }
}
