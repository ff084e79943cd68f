/*
 * Creates an IPushParser over one raw push payload.
 */
using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPushParserFactory
    {
        IPushParser Create(IPushData pushData);
    }
}
