using Mobile.Domain.Persistence;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    /// <summary>
    /// Stored state of the positions tab: whether positions are shown aggregated by symbol.
    /// </summary>
    public class PositionsTabViewModelMemento : IRootMemento, IStorableMemento
    {
        public bool IsAggregated { get; set; }
    }
}
