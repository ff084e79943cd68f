/*
 * Fetches a one-time authentication token from CId for web-view sign-in, returning null when that
 * sign-in is disabled in the build or the request fails.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IRequestOneTimeAuthTokenService))]
  public sealed class RequestOneTimeAuthTokenService : IRequestOneTimeAuthTokenService
  {
    private readonly IBuildConfiguration _buildConfiguration;
    /// <summary>
    /// Lazy, so the communicator is resolved only on the first request made with web-view sign-in
    /// enabled.
    /// </summary>
    private readonly Lazy<ICIdCommunicator> _cIdCommunicatorLazy;

    public RequestOneTimeAuthTokenService(Lazy<ICIdCommunicator> cIdCommunicatorLazy, IBuildConfiguration buildConfiguration)
    {
      _cIdCommunicatorLazy = cIdCommunicatorLazy;
      _buildConfiguration = buildConfiguration;
    }

    public async Task<string> RequestIfNeeded(IPublicCancellationToken publicCancellationToken)
    {
      if (!_buildConfiguration.IsWebViewSignInEnabled)
      {
        return null;
      }
      // Waits for the communicator to be ready before sending; both awaits honour the same
      // cancellation token.
      await _cIdCommunicatorLazy.Value.ReadyAsync(publicCancellationToken);
      var result = await _cIdCommunicatorLazy.Value.SendRequestAsTask<ProtoCIDGetOneTimeAuthTokenRes>(
        new ProtoCIDGetOneTimeAuthTokenReq(), publicCancellationToken);
      return result.Succeed ? result.Response.OneTimeAuthToken : null;
    }
  }
}
