/*
 * Implements IEmailAlertNotificationService and adds no members of its own.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
    public class MobileEmailAlertNotificationService : IEmailAlertNotificationService
    {
    }
}
