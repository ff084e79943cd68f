/*
 * Creates an email value source for an email alert.
 */
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Domain.EmailAlerts
{
    public interface ISendEmailValueSourceFactory
    {
        ISendEmailValueSource Create(ICIdEmailAlert alert);
    }
}
