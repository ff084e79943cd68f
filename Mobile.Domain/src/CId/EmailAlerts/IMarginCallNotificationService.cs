/*
 * Declares no members; MobileMarginCallNotificationService implements it.
 */
using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface IMarginCallNotificationService
    {
    }
}
