/*
 * Turns a raw push payload into an IPush.
 */
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushTranslator
    {
        IPush Translate(IPushData messageData);
    }
}
