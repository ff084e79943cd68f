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

        byte[] ImageData { get; }
    }
}
