using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Signals;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Infrastructure.Server.Trading.Signals.TradingCentral
{
    /// <summary>
    /// No Trading Central target request is in the protocol, so the loader never becomes ready and a
    /// load fails, as BbspTargetLoader does.
    /// </summary>
    public class TradingCentralTargetLoader : ReadyStatusProviderBase, ITradingCentralTargetLoader
    {
        public Task<TradingCentralTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken)
        {
            return Task.FromResult<TradingCentralTargetDownloadResult>(new TradingCentralTargetDownloadResult.Failure());
        }
    }
}
