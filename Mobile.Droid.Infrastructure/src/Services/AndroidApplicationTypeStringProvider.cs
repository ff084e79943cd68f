/*
 * Supplies a fixed application-type string identifying the Android build.
 */
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Droid.Infrastructure.Services
{
  public class AndroidApplicationTypeStringProvider : IApplicationTypeStringProvider
  {
    public string ApplicationType => "MIRINEX_ANDROID";
  }
}
