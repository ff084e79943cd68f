using System;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Infrastructure.Pushes
{
    /// <summary>
    /// Starts the push token services: the receiver that stores the device token and the senders
    /// that pass it to the server with and without an authorized session. Each subscribes to its
    /// sources when created, so creating them is all Start does.
    /// </summary>
    public class PushSystemBootstrapper : IPushSystemBootstrapper
    {
        private readonly Lazy<IPushTokenReceiver> _pushTokenReceiver;
        private readonly Lazy<IPushTokenSender> _pushTokenSender;
        private readonly Lazy<INotAuthorizedPushTokenSender> _notAuthorizedPushTokenSender;

        public PushSystemBootstrapper(Lazy<IPushTokenReceiver> pushTokenReceiver, Lazy<IPushTokenSender> pushTokenSender,
            Lazy<INotAuthorizedPushTokenSender> notAuthorizedPushTokenSender)
        {
            _pushTokenReceiver = pushTokenReceiver;
            _pushTokenSender = pushTokenSender;
            _notAuthorizedPushTokenSender = notAuthorizedPushTokenSender;
        }

        public void Start()
        {
            _ = _pushTokenReceiver.Value;
            _ = _pushTokenSender.Value;
            _ = _notAuthorizedPushTokenSender.Value;
        }
    }
}
