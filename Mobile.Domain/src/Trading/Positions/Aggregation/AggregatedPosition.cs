/*
 * Combines several positions on one symbol and side into one aggregate view. UpdateValues rebuilds
 * the totals: volume, margin, swap, commissions, size, volume-weighted entry price and the open
 * and update times. InternalRecalculateValues then computes profits, the estimated close price,
 * its direction and pips, reading the Size that UpdateValues produced, so every caller runs them
 * in that order. While the state provider reports aggregated mode off, both methods skip their
 * work. Subscriptions made in the constructor are detached by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Diagnostics;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public class AggregatedPosition: IAggregatedPosition, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AggregatedPosition");

        private readonly IAggregatedPositionStateProvider _aggregatedPositionStateProvider;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPositionRecalculationService _positionRecalculationService;
        private readonly IPositionRepository _positionRepository;
        /// <summary>
        /// Kept in a field so the same listener instance can be removed from the repository event
        /// in Dispose.
        /// </summary>
        private readonly SimpleEventListener<PositionUpdatedArgs> _positionUpdatedEventListener;
        private readonly IRepositoryItemsCollection<IPosition> _sourcePositions;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;

        /// <summary>
        /// False until the first recalculation; the first direction comes from the symbol's quotes
        /// because there is no earlier estimated close price to compare against.
        /// </summary>
        private bool _wasEstimatedClosePriceDirectionCalculated;

        public AggregatedPosition(ISymbol symbol, TradeSide tradeSide, IPipsCalculationService pipsCalculationService, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory, 
            ITrendDirectionCalculator trendDirectionCalculator, IPosition[] positions, IAggregatedPositionStateProvider aggregatedPositionStateProvider, IPositionRepository positionRepository, IPositionRecalculationService positionRecalculationService)
        {
            // An aggregate must start with at least one position; null or empty input throws
            // ArgumentException.
            if (positions == null || positions.Length == 0)
                throw new ArgumentException(MobileStrings.ValueCannotBeNullOrEmpty, nameof(positions));

            _pipsCalculationService = pipsCalculationService;
            _trendDirectionCalculator = trendDirectionCalculator;
            _aggregatedPositionStateProvider = aggregatedPositionStateProvider;
            _positionRepository = positionRepository;
            _positionRecalculationService = positionRecalculationService;

            _positionUpdatedEventListener = new SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
            _positionRepository.PositionUpdatedEvent.AddListener(_positionUpdatedEventListener, true);

            _positionRecalculationService.PositionsRecalculated += OnPositionsRecalculated;

            _aggregatedPositionStateProvider.Changed += OnAggregatedPositionStateChanged;

            Symbol = symbol;
            TradeSide = tradeSide;

            _sourcePositions = repositoryItemsCollectionFactory.Create<IPosition>();
            _sourcePositions.AddRange(positions);

            // UpdateValues runs first so that the Size used as the divisor in the recalculation
            // reflects the new members.
            UpdateValues();
            InternalRecalculateValues();
        }

        public event Action Updated;
        public event Action Recalculated;

        public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsAdded;
        public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsRemoved;

        public event Action<IAggregatedPosition> BecameEmpty;

        public TrendDirection EstimatedClosePriceDirection { get; private set; }

        public ISymbol Symbol { get; }
        public TradeSide TradeSide { get; }
        public decimal Quantity { get; private set; }
        public decimal Volume { get; private set; }
        public Size Size { get; private set; }
        public decimal UsedMargin { get; private set; }
        public decimal Swap { get; private set; }
        public Commissions Commissions { get; private set; }
        public decimal? EntryPrice { get; private set; }
        public decimal? Pips { get; private set; }

        public IRepositoryItems<IPosition> SourcePositions => _sourcePositions;

        public DateTime OpenTime { get; private set; }
        public DateTime? LastUpdateDateTime { get; private set; }

        public decimal? EstimatedClosePrice { get; private set; }

        public decimal GrossProfit { get; private set; }
        public decimal? NetProfit { get; private set; }
        public ProfitSign GrossProfitSign { get; private set; }
        public ProfitSign NetProfitSign { get; private set; }

        public bool Contains(IPosition position)
        {
            return _sourcePositions.Contains(position);
        }

        public void Add(IPosition[] positions)
        {
            // An empty array returns without recomputing or raising SourcePositionsAdded; a null
            // array would throw on Length.
            if (positions.Length == 0)
                return;

            _sourcePositions.AddRange(positions);

            UpdateValues();
            InternalRecalculateValues();

            SourcePositionsAdded.Raise(this, positions);
        }

        public void DeferRemove(IPosition[] positions)
        {
            // Except keeps the current members that are not in the given array. An unchanged count
            // means none of the given positions are members, so nothing is removed and no events
            // fire.
            if (_sourcePositions.Except(positions).ToList().Count == _sourcePositions.Count)
            {
                return;
            }
            
            RemovePositionsInternal(positions);
        }

        public void RemoveImmediately(IPosition position)
        {
            RemovePositionsInternal(position);
        }

        private void OnPositionsRecalculated(IEnumerable<IPosition> positions)
        {
            if (positions == null)
            {
                _logger.Info("[XT-10426] OnPositionsRecalculated positions = null");
            }

            if (_sourcePositions == null)
            {
                _logger.Info("[XT-10426] OnPositionsRecalculated _sourcePositions = null");
            }

            // Recalculates when any reported position has this symbol's id, whether or not it
            // belongs to this aggregate.
            if (positions.Any(position => position.Symbol.Id == Symbol.Id))
            {
                InternalRecalculateValues();
            }
        }

        private void OnPositionUpdated(PositionUpdatedArgs args)
        {
            if (args == null)
            {
                _logger.Info("[XT-10426] OnPositionUpdated args = null");
            }

            if (args.Position == null)
            {
                _logger.Info("[XT-10426] OnPositionUpdated position = null");
            }

            if (_sourcePositions == null)
            {
                _logger.Info("[XT-10426] OnPositionUpdated _sourcePositions = null");
            }

            // Only an update to a member position triggers UpdateValues; profits and the estimated
            // close price are not refreshed on this path.
            if (_sourcePositions.Contains(args.Position))
            {
                UpdateValues();
            }
        }

        /// <summary>
        /// Either direction of the switch rebuilds both groups of values; when the mode is off, the
        /// calls only reset commissions and size.
        /// </summary>
        private void OnAggregatedPositionStateChanged(bool isAggregatedModeEnabled)
        {
            UpdateValues();
            InternalRecalculateValues();
        }

        private void RemovePositionsInternal(params IPosition[] positions)
        {
            // Empty input returns early, so no removal or empty events fire.
            if (positions.IsEmpty())
                return;

            _sourcePositions.RemoveRange(positions);

            UpdateValues();
            InternalRecalculateValues();

            // The removed event carries the array as passed to this method, which from DeferRemove
            // can include positions that were not members.
            SourcePositionsRemoved.Raise(this, positions);

            // Raised after SourcePositionsRemoved, once the last member is gone.
            if (_sourcePositions.IsEmpty())
            {
                BecameEmpty.Raise(this);
            }
        }

        private void UpdateValues()
        {
            // Commissions and Size are reset before the mode check, so with aggregated mode off
            // they read as zero while the other totals keep their last values.
            Commissions = new Commissions(0, 0, 0);
            Size = Size.FromVolume(0, 1);

            if (!_aggregatedPositionStateProvider.IsAggregatedModeEnabled)
                return;

            decimal volumeSum = 0;
            decimal marginSum = 0;
            decimal swapSum = 0;
            
            decimal commissionBroker = 0;
            decimal commissionPartner = 0;
            decimal commissionCopyTrading = 0;
            
            // Nullable, so a single position with a null entry price makes the whole sum null
            // through lifted arithmetic, and EntryPrice with it.
            decimal? sumEntryPriceDotVolume = 0;

            DateTime? minOpenTime = null;
            DateTime? maxLastUpdateTime = null;

            Size summarySize = null;

            foreach (var position in _sourcePositions)
            {
                volumeSum += position.Volume;
                marginSum += position.UsedMargin;
                swapSum += position.Swap;

                var positionCommissions = position.Commissions;

                commissionBroker += positionCommissions.BrokerCommission;
                commissionPartner += positionCommissions.PartnerCommission;
                commissionCopyTrading += positionCommissions.CopyTradingCommission;

                sumEntryPriceDotVolume += position.EntryPrice * position.Volume;

                // Sizes are added with the Size type's own + operator, starting from the first
                // position's size instead of from zero.
                if (summarySize == null)
                {
                    summarySize = position.Size;
                }
                else
                {
                    summarySize += position.Size;
                }

                // The null test makes the first position the starting minimum; later positions
                // replace it only when they opened earlier. The block below finds the latest
                // update time the same way.
                if ((minOpenTime != null && position.OpenTime < minOpenTime) || minOpenTime == null)
                {
                    minOpenTime = position.OpenTime;
                }

                if ((maxLastUpdateTime != null && position.UtcLastUpdateTime > maxLastUpdateTime) || maxLastUpdateTime == null)
                {
                    maxLastUpdateTime = position.UtcLastUpdateTime;
                }
            }

            Volume = volumeSum;
            UsedMargin = marginSum;
            Quantity = volumeSum.ToQuantity(Symbol);
            Swap = swapSum;
            // With no positions, minOpenTime stays null and OpenTime becomes DateTime.MinValue.
            OpenTime = minOpenTime.GetValueOrDefault();
            LastUpdateDateTime = maxLastUpdateTime;

            Commissions = new Commissions(commissionBroker, commissionPartner, commissionCopyTrading);

            var digitsInfo = Symbol.DigitsInfo;

            // Volume-weighted average before rounding: 1000 at 1.10 and 3000 at 1.20 give (1100 +
            // 3600) / 4000 = 1.175. A zero total volume passes null instead.
            EntryPrice = digitsInfo.RoundPrice(volumeSum != 0 ? sumEntryPriceDotVolume / volumeSum : null);
            // The fallback applies only when the loop saw no positions, giving a size built from
            // zero volume and the symbol's lot size.
            Size = summarySize ?? Size.FromVolume(volumeSum, Symbol.LotSize);

            Updated.Raise();
        }

        private void InternalRecalculateValues()
        {
            if (!_aggregatedPositionStateProvider.IsAggregatedModeEnabled)
                return;

            decimal grossProfitSum = 0;
            // These nullable sums become null if any position's net profit or estimated close
            // price is null, while gross profit counts a null as 0.
            decimal? netProfitSum = 0;
            decimal? estimatedClosePriceSum = 0;

            foreach (var position in _sourcePositions)
            {
                grossProfitSum += position.Profits.GrossProfit.GetValueOrDefault();
                netProfitSum += position.Profits.NetProfit;
                // Weighted by size value: sizes 1 and 3 at 1.10 and 1.20 sum to 4.70, and dividing
                // by the aggregate size 4 gives 1.175.
                estimatedClosePriceSum += position.EstimatedClosePrice * position.Size.Value;
            }

            var sizeOfValue = Size.Value;

            // Uses the Size set by UpdateValues; a zero size yields null instead of dividing by
            // zero.
            estimatedClosePriceSum = sizeOfValue != 0 ? estimatedClosePriceSum / sizeOfValue : null;

            GrossProfit = grossProfitSum;
            NetProfit = netProfitSum;

            GrossProfitSign = grossProfitSum.ToProfitSign();
            NetProfitSign = netProfitSum.ToProfitSign();

            if (_wasEstimatedClosePriceDirectionCalculated)
            {
                // Compares the previous estimated close price with the new one, which is why
                // EstimatedClosePrice is assigned only after this step.
                EstimatedClosePriceDirection = _trendDirectionCalculator.CalculateTrendDirection(EstimatedClosePrice.ToQuote(Symbol), estimatedClosePriceSum.ToQuote(Symbol));
            }
            else
            {
                // Long aggregates take the symbol's bid direction and short aggregates take its
                // ask direction.
                EstimatedClosePriceDirection = TradeSide == TradeSide.Long ? Symbol.BidDirection : Symbol.AskDirection;

                _wasEstimatedClosePriceDirectionCalculated = true;
            }

            EstimatedClosePrice = estimatedClosePriceSum;

            // Pips need both the entry price and the estimated close price; if either is missing,
            // Pips is null.
            Pips = estimatedClosePriceSum.HasValue && EntryPrice.HasValue ? _pipsCalculationService.CalculateProfitInPips(TradeSide, EntryPrice.Value, estimatedClosePriceSum.Value, Symbol.DigitsInfo.PipSize) : (decimal?) null;

            Recalculated.Raise();
        }

        /// <summary>
        /// Detaches the three subscriptions made in the constructor; without this the event sources
        /// keep the instance reachable and keep calling its handlers.
        /// </summary>
        public void Dispose()
        {
            _positionRecalculationService.PositionsRecalculated -= OnPositionsRecalculated;

            _positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdatedEventListener);

            _aggregatedPositionStateProvider.Changed -= OnAggregatedPositionStateChanged;
        }
    }
}
