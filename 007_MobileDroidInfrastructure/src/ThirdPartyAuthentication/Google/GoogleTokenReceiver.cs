using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  /// <summary>
  /// Google sign-in needs Google Play services, which the Android here does not have, so each
  /// request ends at once with an error and no token.
  /// </summary>
  public sealed class GoogleTokenReceiver : IGoogleTokenReceiver
  {
    public Task<RequestExternalTokenResult> Task { get; } =
      System.Threading.Tasks.Task.FromResult(RequestExternalTokenResult.Failure(new Error("Google sign-in is not available on this device")));

    public void Dispose()
    {
    }
  }
}
