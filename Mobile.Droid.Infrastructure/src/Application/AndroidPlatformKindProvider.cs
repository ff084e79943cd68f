/*
 * Reports the platform as Android. The flags are constant, with only IsAndroid true, and each
 * request-string method returns a fixed Android label in the casing that request uses.
 */
using Mobile.ViewModels.Services;

namespace Mobile.Droid.Infrastructure.Application
{
  public class AndroidPlatformKindProvider : IPlatformKindProvider
  {
    public bool IsAndroid => true;

    public bool IsIos => false;

    public bool IsIos13OrAbove => false;

    public bool IsMac => false;

    public string GetStringForGetRequest()
    {
      return "Android";
    }

    public string GetStringForAutomateRequest()
    {
      return "android";
    }

    public string GetStringForSessionDataRequest()
    {
      return "mobile_android";
    }
  }
}
