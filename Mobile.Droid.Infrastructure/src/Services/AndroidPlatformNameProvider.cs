/*
 * Reports fixed platform names: "Android" as the name and "Mobile" as the common name.
 */
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Droid.Infrastructure.Services
{
  public class AndroidPlatformNameProvider : IPlatformNameProvider
  {
    public string Name { get; } = "Android";
    public string CommonName { get; } = "Mobile";
  }
}
