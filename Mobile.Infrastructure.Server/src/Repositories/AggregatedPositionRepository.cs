/*
 * Keeps aggregated positions in step with the position repository by listening to its collection
 * events. Added positions go to the storage grouped by symbol and side, removed ones go to the
 * aggregate holding them, and a clear empties the storage.
 */
namespace Mobile.Infrastructure.Server.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Repositories.Collections;
    using Domain.Trading.Positions;
    using Domain.Trading.Positions.Aggregation;

    /// <summary>
    /// Follows the open positions and keeps them summed per symbol and trade side.
    /// </summary>
    public class AggregatedPositionRepository : IAggregatedPositionRepository, IRepositoryItemsEventsListener<IPosition>, IDisposable
    {
        private readonly IPositionRepository _positionRepository;
        private readonly IAggregatedPositionsStorage _storage;

        public AggregatedPositionRepository(IPositionRepository positionRepository, IAggregatedPositionsStorage storage)
        {
            _positionRepository = positionRepository;
            _storage = storage;

            _positionRepository.Positions.ItemsEvents.AddListener(this, true);
            // Positions that existed before the listener was attached are fed in once here. If the
            // listener also replays them, the storage adds only positions that an aggregate does
            // not hold yet.
            OnItemsAdded(_positionRepository.Positions.ToArray());
        }

        public IRepositoryItems<IAggregatedPosition> Positions => _storage.AggregatedPositions;

        public void OnCollectionCleared()
        {
            _storage.Clear();
        }

        public void OnItemsAdded(IReadOnlyCollection<IPosition> items)
        {
            // Example: two positions on one side of a symbol and one on the other side give two
            // groups, one per side, and each group reaches the storage in a single call.
            foreach (var group in items.GroupBy(p => (p.Symbol.Id, p.TradeSide)))
            {
                var positions = group.ToArray();
                _storage.GetOrCreateAggregatedPosition(group.Key.TradeSide, positions[0].Symbol, positions);
            }
        }

        public void OnItemsRemoved(IReadOnlyCollection<IPosition> items)
        {
            // A position whose aggregate is not found, or whose aggregate is not an
            // AggregatedPosition, is skipped.
            foreach (var position in items)
            {
                (_storage.GetAggregatedPositionBySourcePosition(position) as AggregatedPosition)?.RemoveImmediately(position);
            }
        }

        public void Dispose()
        {
            _positionRepository.Positions.ItemsEvents.RemoveListener(this);
        }
    }
}
