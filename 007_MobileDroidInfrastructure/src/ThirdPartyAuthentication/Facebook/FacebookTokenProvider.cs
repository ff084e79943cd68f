using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Facebook
{
  /// <summary>
  /// Facebook sign-in needs the Facebook SDK, which the Android here does not have, so each request
  /// ends at once with an error and no token.
  /// </summary>
  public class FacebookTokenProvider : IFacebookTokenProvider
  {
    public Task<RequestExternalTokenResult> RequestToken() =>
      Task.FromResult(RequestExternalTokenResult.Failure(new Error("Facebook sign-in is not available on this device")));
  }
}
