using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;
using SocialSignIn;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  /// <summary>
  /// One Google sign-in: the token of the account the user picks, or RequestCanceledError when the user cancels.
  /// </summary>
  public sealed class GoogleTokenReceiver : IGoogleTokenReceiver
  {
    public Task<RequestExternalTokenResult> Task { get; } = Receive();

    private static async Task<RequestExternalTokenResult> Receive()
    {
      var token = await GoogleSignIn.SignInAsync();
      return token == null ? RequestExternalTokenResult.Failure(new RequestCanceledError()) : RequestExternalTokenResult.Success(token);
    }

    public void Dispose()
    {
    }
  }
}
