/*
 * Returns a new Google token receiver on every Create call, never a shared one.
 */
namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  public class GoogleTokenReceiverFactory : IGoogleTokenReceiverFactory
  {
    public IGoogleTokenReceiver Create() => new GoogleTokenReceiver();
  }
}
