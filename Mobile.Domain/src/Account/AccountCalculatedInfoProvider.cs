/*
 * Keeps the account figures current by listening to four sources: the account repository's
 * readiness, its account info, the position collection, and the recalculation service. Every
 * notification goes through Recalculate, which recomputes all figures from scratch and then raises
 * Updated. The constructor computes once without raising. Readers always see the results of the
 * last computation, and Dispose detaches the same four handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Account
{
    /// <summary>
    /// Account values computed from the balance and bonuses of the trading account and the open positions:
    /// cash equity is balance plus net profit, equity adds the active bonus, free margin is equity less the used
    /// margin (per symbol after the account's margin strategy). Recomputed, raising Updated, when the account,
    /// the positions or their profits change.
    /// </summary>
    public sealed class AccountCalculatedInfoProvider : IAccountCalculatedInfoProvider, IDisposable
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IPositionRepository _positionRepository;
        private readonly IPositionRecalculationService _positionRecalculationService;
        private readonly IMarginCalculationStrategyProvider _marginCalculationStrategyProvider;

        public AccountCalculatedInfoProvider(ITradingAccountInfoRepository tradingAccountInfoRepository, IPositionRepository positionRepository,
            IPositionRecalculationService positionRecalculationService, IMarginCalculationStrategyProvider marginCalculationStrategyProvider)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _positionRepository = positionRepository;
            _positionRecalculationService = positionRecalculationService;
            _marginCalculationStrategyProvider = marginCalculationStrategyProvider;

            _tradingAccountInfoRepository.IsReadyChanged += Recalculate;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += Recalculate;
            _positionRepository.Positions.Changed += Recalculate;
            _positionRecalculationService.PositionsRecalculated += OnPositionsRecalculated;
            // Initial values are set without raising Updated, because nothing can have subscribed
            // yet.
            Calculate();
        }

        public event Action Updated;

        public decimal Equity { get; private set; }
        public decimal MarginUsed { get; private set; }
        public decimal FreeMargin { get; private set; }
        public decimal ActiveBonus { get; private set; }
        public decimal? MarginLevel { get; private set; }
        public decimal NetProfit { get; private set; }
        public decimal GrossProfit { get; private set; }
        public decimal CashEquity { get; private set; }
        public decimal AvailableForWithdrawal { get; private set; }

        /// <summary>
        /// The positions argument is ignored; all figures are recomputed from the repository.
        /// </summary>
        private void OnPositionsRecalculated(IEnumerable<IPosition> positions)
        {
            Recalculate();
        }

        private void Recalculate()
        {
            Calculate();
            Updated.Raise();
        }

        private void Calculate()
        {
            var account = _tradingAccountInfoRepository.TradingAccountInfo;
            // One snapshot feeds the profit sums and the margin grouping, so all see the same
            // positions.
            var positions = _positionRepository.Positions.ToArray();

            // Positions whose Profits is null count as zero, so an empty set gives zero profit.
            NetProfit = positions.Sum(position => position.Profits?.NetProfit ?? 0m);
            GrossProfit = positions.Sum(position => position.Profits?.GrossProfit ?? 0m);
            // With no account, bonus, balance and used margin all fall to zero, so equity equals
            // net profit.
            ActiveBonus = account == null ? 0m : (account.BonusFromBroker ?? 0m) + (account.BonusFromPartner ?? 0m);
            var balance = account?.Balance ?? 0m;
            CashEquity = balance + NetProfit;
            Equity = CashEquity + ActiveBonus;
            MarginUsed = account == null ? 0m : CalculateMarginUsed(positions);
            FreeMargin = Equity - MarginUsed;
            // Null instead of dividing by zero when no margin is used; equity 1500 over used
            // margin 500 gives 300.
            MarginLevel = MarginUsed == 0m ? (decimal?) null : Equity / MarginUsed * 100m;
            // Example: balance 1000, free margin 1200 and bonus 100 give min(1000, 1100) = 1000.
            // Free margin 50 gives -50, which is clamped to 0.
            AvailableForWithdrawal = Math.Max(0m, Math.Min(balance, FreeMargin - ActiveBonus));
        }

        private decimal CalculateMarginUsed(IEnumerable<IPosition> positions)
        {
            var strategy = _marginCalculationStrategyProvider.Strategy;
            // Each symbol's buy and sell margins are summed separately and passed to the strategy.
            // Buys of 100 and 50 with a sell of 80 pass (150, 80), and the per-symbol results are
            // added.
            return positions.GroupBy(position => position.SymbolName)
                .Sum(symbolPositions => strategy.Calculate(
                    symbolPositions.Where(position => position.TradeSide == TradeSide.Buy).Sum(position => position.UsedMargin),
                    symbolPositions.Where(position => position.TradeSide == TradeSide.Sell).Sum(position => position.UsedMargin)));
        }

        /// <summary>
        /// Removes the four handlers added in the constructor, so later changes raise no Updated.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfoRepository.IsReadyChanged -= Recalculate;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= Recalculate;
            _positionRepository.Positions.Changed -= Recalculate;
            _positionRecalculationService.PositionsRecalculated -= OnPositionsRecalculated;
        }
    }
}
