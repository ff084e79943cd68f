/*
 * Receives pushes that have already been translated into IPush form.
 */
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushListener
    {
        void OnPushReceived(IPush push);
    }
}
