using System;
using Mobile.Domain.Trading.Signals.Bbsp;

namespace Mobile.Domain.ReferenceCounter
{
    /// <summary>
    /// The published content of a target for one symbol alias.
    /// </summary>
    public interface IBbspTargetData
    {
        string SymbolAlias { get; }

        string Title { get; }

        string Description { get; }

        /// <summary>Null when the target was not updated since it was published.</summary>
        string DescriptionUpdate { get; }

        BbspTargetRating Rating { get; }

        /// <summary>
        /// The target price; null when the signal names none.
        /// </summary>
        decimal? Target { get; }

        /// <summary>
        /// The expected direction: true for a long, false for a short, null for a neutral signal.
        /// </summary>
        bool? IsRising { get; }

        decimal? Pivot { get; }

        byte[] ImageData { get; }
    }
}
