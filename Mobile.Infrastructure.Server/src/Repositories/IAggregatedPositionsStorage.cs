namespace Mobile.Infrastructure.Server.Repositories
{
    using Domain.Symbols;
    using Domain.Trading.Positions;
    using Domain.Trading.Positions.Aggregation;
    using Domain.Repositories.Collections;
    using Domain.Traders;
    using System;

    /// <summary>
    /// An interface for <see cref="IAggregatedPosition"/> storage.
    /// </summary>
    public interface IAggregatedPositionsStorage : IDisposable
    {
        /// <summary>
        /// Gets <see cref="IAggregatedPosition"/> repository items.
        /// </summary>
        IRepositoryItems<IAggregatedPosition> AggregatedPositions { get; }

        /// <summary>
        /// Gets an <see cref="IAggregatedPosition"/> by <pamref name="position"/>.
        /// Includes <pamref name="position"/> inside.
        /// </summary>
        IAggregatedPosition GetAggregatedPositionBySourcePosition(IPosition position);

        /// <summary>
        /// Gets an existence <see cref="IAggregatedPosition"/>, with its desired <paramref name="tradeSide"/> and <paramref name="symbolModel"/>.
        /// If <see cref="IAggregatedPosition"/> doesn't exist, creates and store it.
        /// </summary>
        /// <returns>An <see cref="IAggregatedPosition"/>.</returns>
        IAggregatedPosition GetOrCreateAggregatedPosition(TradeSide tradeSide, ISymbol symbolModel, params IPosition[] positions);

        /// <summary>
        /// Empties the storage; after this, GetOrCreateAggregatedPosition creates fresh aggregates,
        /// because none of the earlier ones are stored any longer.
        /// </summary>
        void Clear();
    }
}
