using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Signals.Bbsp;

namespace Mobile.Infrastructure.Server.Trading.Signals.Bbsp
{
    /// <summary>
    /// No BBSP target source is served to this client (no request for it in the protocol), so the
    /// loader never becomes ready and a load fails; the repository loads only through a ready loader.
    /// </summary>
    public class BbspTargetLoader : ReadyStatusProviderBase, IBbspTargetLoader
    {
        public Task<BbspTargetDownloadResult> LoadAsync(IReadOnlyCollection<string> symbolAliases, IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult<BbspTargetDownloadResult>(new BbspTargetDownloadResult.Failure());
        }
    }
}
