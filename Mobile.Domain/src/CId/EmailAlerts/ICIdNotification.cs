/*
 * A CId notification with its type, UTC last update time and change event.
 */
using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface ICIdNotification
    {
        DateTime UtcLastUpdateTime { get; }

        EmailAlertType NotificationType { get; }

        event Action Updated;
    }
}
