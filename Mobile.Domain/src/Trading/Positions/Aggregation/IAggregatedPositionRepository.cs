/*
 * Exposes the live collection of aggregated positions for observers to read.
 */
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPositionRepository
    {
        IRepositoryItems<IAggregatedPosition> Positions { get; }
    }
}
