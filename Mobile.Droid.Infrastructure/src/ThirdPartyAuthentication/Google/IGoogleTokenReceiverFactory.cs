/*
 * Creates Google token receivers through its single Create method.
 */
namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  public interface IGoogleTokenReceiverFactory
  {
    IGoogleTokenReceiver Create();
  }
}
