/*
 * Holds at most one aggregate per symbol id and trade side in a repository items collection. New
 * positions either join the matching aggregate or cause the factory to create a new one. The
 * storage subscribes to each new aggregate's BecameEmpty event; when it fires, the aggregate is
 * removed, unsubscribed and disposed. Clear and Dispose release every aggregate the same way.
 */
namespace Mobile.Infrastructure.Server.Repositories
{
    using System;
    using System.Linq;
    using Domain.Repositories.Collections;
    using Domain.Symbols;
    using Domain.Trading.Positions;
    using Domain.Trading.Positions.Aggregation;
    using Domain.Traders;

    /// <summary>
    /// Keeps one <see cref="IAggregatedPosition"/> per symbol and trade side. An aggregate that
    /// becomes empty is removed and disposed.
    /// </summary>
    public class AggregatedPositionsStorage : IAggregatedPositionsStorage
    {
        private readonly IAggregatedPositionFactory _aggregatedPositionFactory;
        private readonly IRepositoryItemsCollection<IAggregatedPosition> _aggregatedPositions;

        public AggregatedPositionsStorage(IAggregatedPositionFactory aggregatedPositionFactory, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _aggregatedPositionFactory = aggregatedPositionFactory;
            _aggregatedPositions = repositoryItemsCollectionFactory.Create<IAggregatedPosition>();
        }

        public IRepositoryItems<IAggregatedPosition> AggregatedPositions => _aggregatedPositions;

        public IAggregatedPosition GetAggregatedPositionBySourcePosition(IPosition position)
        {
            // Performs a linear scan over all aggregates and returns null when no aggregate holds
            // the position.
            return _aggregatedPositions.FirstOrDefault(p => p.SourcePositions.Contains(position));
        }

        public IAggregatedPosition GetOrCreateAggregatedPosition(TradeSide tradeSide, ISymbol symbolModel, params IPosition[] positions)
        {
            // Matching uses the symbol's Id rather than the symbol object, so two symbol instances
            // with the same id share one aggregate.
            var existing = _aggregatedPositions.FirstOrDefault(p => p.TradeSide == tradeSide && p.Symbol.Id == symbolModel.Id);
            if (existing != null)
            {
                // Example: the aggregate holds A and B, and A and C arrive; only C is added, so
                // repeated notifications never count a position twice.
                var newPositions = positions.Where(p => !existing.SourcePositions.Contains(p)).ToArray();
                (existing as AggregatedPosition)?.Add(newPositions);
                return existing;
            }

            var created = _aggregatedPositionFactory.Create(symbolModel, tradeSide, positions);
            // Only the concrete AggregatedPosition exposes BecameEmpty; other implementations are
            // stored but are never removed automatically.
            if (created is AggregatedPosition aggregatedPosition)
            {
                aggregatedPosition.BecameEmpty += OnBecameEmpty;
            }

            _aggregatedPositions.Add(created);
            return created;
        }

        private void OnBecameEmpty(IAggregatedPosition aggregatedPosition)
        {
            // The aggregate is removed from the collection before it is disposed, so the
            // collection never lists a disposed aggregate.
            _aggregatedPositions.Remove(aggregatedPosition);
            Release(aggregatedPosition);
        }

        private void Release(IAggregatedPosition aggregatedPosition)
        {
            if (aggregatedPosition is AggregatedPosition concrete)
            {
                concrete.BecameEmpty -= OnBecameEmpty;
                concrete.Dispose();
            }
        }

        public void Clear()
        {
            // The snapshot is taken first because the collection is emptied before each aggregate
            // is released.
            var items = _aggregatedPositions.ToArray();
            _aggregatedPositions.Clear();
            foreach (var item in items)
            {
                Release(item);
            }
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
