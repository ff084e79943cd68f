/*
 * Builds one aggregated position from a symbol model, a trade side and an array of source
 * positions.
 */
namespace Mobile.Infrastructure.Server.Repositories
{
    using Domain.Symbols;
    using Domain.Trading.Positions;
    using Domain.Trading.Positions.Aggregation;
    using Domain.Traders;

    public interface IAggregatedPositionFactory
    {
        /// <summary>
        /// Creates <see cref="IAggregatedPosition"/>.
        /// </summary>
        IAggregatedPosition Create(ISymbol symbolModel, TradeSide tradeSide, IPosition[] positions);
    }
}
