/*
 * A notification with flags for delivery by email and by push.
 */
using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface ICIdEmailAlert : ICIdNotification
    {
        bool SendEmail { get; }
        bool SendPush { get; }
    }
}
