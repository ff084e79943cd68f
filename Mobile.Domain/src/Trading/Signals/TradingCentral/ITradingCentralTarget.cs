/*
 * Groups four contracts for published targets: the raw fields of one target, a loader, a
 * repository and the story text. The loader fetches targets for many symbol aliases at one term in
 * a single cancellable call and also reports ready status. The repository returns one target per
 * alias and term inside a ReferenceCounter.IRW wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    public interface ITradingCentralTargetData
    {
        string SymbolAlias { get; }
        DateTime UtcPublishTime { get; }
        decimal[] ResistanceLevels { get; }
        decimal[] SupportLevels { get; }
        decimal Pivot { get; }
        /// <summary>
        /// Typed as the concrete story class, whereas the target contract in the Common namespace
        /// exposes the story interface.
        /// </summary>
        TradingCentralTargetStory Story { get; }
        string ImageUrl { get; }
    }

    public interface ITradingCentralTargetLoader : IReadyStatusProviderExtended
    {
        Task<TradingCentralTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken);
    }

    public interface ITradingCentralTargetRepository
    {
        ReferenceCounter.IRW<ITradingCentralTarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm);
    }

    public interface ITradingCentralTargetStory
    {
        string Title { get; }
        string Summary { get; }
        /// <summary>
        /// Details come as one string rather than as a list of paragraphs.
        /// </summary>
        string DetailsSeparatedByBlankLines { get; }
    }
}
