/*
 * Describes one published target for a symbol alias and term: resistance and support level arrays
 * around a pivot, a UTC publish time, an image URL and a story, plus its ready status.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Domain.Trading.Signals.Common
{
    public interface ITradingCentralTarget : ITarget, IReadyStatusProviderExtended
    {
        decimal[] ResistanceLevels { get; }
        decimal[] SupportLevels { get; }
        decimal Pivot { get; }
        string SymbolAlias { get; }
        string ImageUrl { get; }
        TargetTerm Term { get; }
        DateTime UtcPublishTime { get; }
        ITradingCentralTargetStory Story { get; }
        /// <summary>
        /// Both are nullable, so a target may carry neither a direction nor a target price.
        /// </summary>
        bool? IsRising { get; }
        decimal? TargetPrice { get; }
    }
}
