/*
 * Builds a push troubleshooting snapshot on each GetState call. It reads the persisted token and
 * compares it with the token the sender last sent, then returns both flags in a PushSystemState;
 * nothing is cached between calls.
 */
using Mobile.Domain.Application;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Infrastructure.Pushes.Troubleshooting
{
    /// <summary>
    /// Troubleshooting entry telling whether the device has a push token and whether that token
    /// has been sent to the server.
    /// </summary>
    public class PushSystemTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IPushTokenPersistenceService _pushTokenPersistenceService;
        private readonly IPushTokenSender _pushTokenSender;

        public PushSystemTroubleshootingStateProvider(IPushTokenPersistenceService pushTokenPersistenceService,
            IPushTokenSender pushTokenSender)
        {
            _pushTokenPersistenceService = pushTokenPersistenceService;
            _pushTokenSender = pushTokenSender;
        }

        public IServiceState GetState()
        {
            var token = _pushTokenPersistenceService.Token;
            // A null or empty token gives false for both flags, even when LastSentToken is also
            // empty. For example, token "abc" with LastSentToken "abc" gives (true, true), and
            // with LastSentToken "xyz" gives (true, false).
            return new PushSystemState(!string.IsNullOrEmpty(token),
                !string.IsNullOrEmpty(token) && token == _pushTokenSender.LastSentToken);
        }
    }

    public class PushSystemState : IServiceState
    {
        public PushSystemState(bool hasToken, bool isTokenSent)
        {
            HasToken = hasToken;
            IsTokenSent = isTokenSent;
        }

        /// <summary>
        /// The name is fixed to the type's own name, so every instance reports the same Name.
        /// </summary>
        public string Name { get; } = nameof(PushSystemState);

        public bool HasToken { get; }

        public bool IsTokenSent { get; }
    }
}
