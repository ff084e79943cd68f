/*
 * Disposable receiver exposing a task that yields the external token request result.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  public interface IGoogleTokenReceiver : IDisposable
  {
    Task<RequestExternalTokenResult> Task { get; }
  }
}
