/*
 * Produces integer identifiers for Android notifications.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public interface INotificationIdGenerator
  {
    int GenerateNotificationId();
  }
}
