/*
 * RequestToken always throws InvalidOperationException, synchronously rather than as a faulted
 * task, because Apple sign-in is not supported here.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication
{
  public class AppleTokenProvider : IAppleTokenProvider
  {
    public Task<RequestExternalTokenResult> RequestToken()
    {
      throw new InvalidOperationException("Android app does not support apple sign in");
    }
  }
}
