/*
 * Declares a loader that also reports readiness, with one call that fetches targets for a batch of
 * aliases and returns a BbspTargetDownloadResult, so callers branch on Success with its data or on
 * the dataless Failure.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Trading.Signals.Bbsp
{
    public interface IBbspTargetLoader : IReadyStatusProviderExtended
    {
        /// <summary>Loads the targets of several aliases in one request.</summary>
        Task<BbspTargetDownloadResult> LoadAsync(IReadOnlyCollection<string> symbolAliases, IPublicCancellationToken cancellationToken);
    }
}
