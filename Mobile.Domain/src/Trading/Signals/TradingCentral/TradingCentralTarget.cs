/*
 * Mutable target for one symbol alias and term, filled by Update from downloaded data. Update
 * copies the levels, pivot, image link, publish time and story, marks the target ready, then
 * raises Updated.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    /// <summary>
    /// A Trading Central target for one symbol alias and term; it is ready once data has been loaded
    /// into it with Update.
    /// </summary>
    public class TradingCentralTarget : ReadyStatusProviderBase, ITradingCentralTarget
    {
        public TradingCentralTarget(string symbolAlias, TargetTerm term)
        {
            SymbolAlias = symbolAlias;
            Term = term;
        }

        public event Action Updated;

        public string SymbolAlias { get; }
        public TargetTerm Term { get; }
        public decimal[] ResistanceLevels { get; private set; }
        public decimal[] SupportLevels { get; private set; }
        public decimal Pivot { get; private set; }
        public string ImageUrl { get; private set; }
        public DateTime UtcPublishTime { get; private set; }
        public ITradingCentralTargetStory Story { get; private set; }
        /// <summary>
        /// Not assigned by Update; these two keep whatever value they already had.
        /// </summary>
        public bool? IsRising { get; private set; }
        public decimal? TargetPrice { get; private set; }

        public void Update(ITradingCentralTargetData data)
        {
            // The arrays are assigned by reference, so the target shares them with the data
            // object.
            ResistanceLevels = data.ResistanceLevels;
            SupportLevels = data.SupportLevels;
            Pivot = data.Pivot;
            ImageUrl = data.ImageUrl;
            UtcPublishTime = data.UtcPublishTime;
            Story = data.Story;
            // Set before Updated fires, so a handler already sees the target as ready.
            IsReady = true;
            Updated?.Invoke();
        }
    }
}
