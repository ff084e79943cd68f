/*
 * Builds AggregatedPosition objects for a symbol and trade side. The six services arrive once
 * through the constructor and are handed unchanged to every aggregate this factory creates, so all
 * of those aggregates share the same service instances. AggregatedPositionsStorage calls Create
 * only when no aggregate yet exists for that symbol id and side.
 */
namespace Mobile.Infrastructure.Server.Repositories
{
    using Domain.Repositories.Collections;
    using Domain.Symbols;
    using Domain.Symbols.Trend;
    using Domain.Trade.Calculations;
    using Domain.Trading.Positions;
    using Domain.Trading.Positions.Aggregation;
    using Domain.Traders;

    /// <summary>
    /// Creates <see cref="AggregatedPosition"/> with the services it follows.
    /// </summary>
    public class AggregatedPositionFactory : IAggregatedPositionFactory
    {
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private readonly IAggregatedPositionStateProvider _aggregatedPositionStateProvider;
        private readonly IPositionRepository _positionRepository;
        private readonly IPositionRecalculationService _positionRecalculationService;

        /// <summary>
        /// Only stores the dependencies; no null check is made here.
        /// </summary>
        public AggregatedPositionFactory(IPipsCalculationService pipsCalculationService, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            ITrendDirectionCalculator trendDirectionCalculator, IAggregatedPositionStateProvider aggregatedPositionStateProvider,
            IPositionRepository positionRepository, IPositionRecalculationService positionRecalculationService)
        {
            _pipsCalculationService = pipsCalculationService;
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
            _trendDirectionCalculator = trendDirectionCalculator;
            _aggregatedPositionStateProvider = aggregatedPositionStateProvider;
            _positionRepository = positionRepository;
            _positionRecalculationService = positionRecalculationService;
        }

        /// <summary>
        /// The positions array is passed on as received, without checking that each position
        /// matches symbolModel and tradeSide. AggregatedPositionRepository groups positions by
        /// symbol id and side before they reach the storage and this method.
        /// </summary>
        public IAggregatedPosition Create(ISymbol symbolModel, TradeSide tradeSide, IPosition[] positions)
        {
            return new AggregatedPosition(symbolModel, tradeSide, _pipsCalculationService, _repositoryItemsCollectionFactory,
                _trendDirectionCalculator, positions, _aggregatedPositionStateProvider, _positionRepository, _positionRecalculationService);
        }
    }
}
