using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;
using SocialSignIn;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Facebook
{
  /// <summary>
  /// Facebook sign-in: the token of the account the user picks, or RequestCanceledError when the user cancels.
  /// </summary>
  public class FacebookTokenProvider : IFacebookTokenProvider
  {
    public async Task<RequestExternalTokenResult> RequestToken()
    {
      var token = await FacebookLogin.LogInAsync();
      return token == null ? RequestExternalTokenResult.Failure(new RequestCanceledError()) : RequestExternalTokenResult.Success(token);
    }
  }
}
