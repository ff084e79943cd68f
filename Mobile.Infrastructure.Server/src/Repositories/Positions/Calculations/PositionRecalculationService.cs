/*
 * Handles each RecalculationNeeded raised by the storage. For the named position it works out the
 * close price, pips, gross profit and net profit, writes them into the concrete Position, and then
 * raises PositionsRecalculated with that position. Dispose detaches the handler from the storage,
 * after which no more recalculations happen.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    /// <summary>
    /// Calculates the market-dependent values of a position (close price, profits, pips) each time
    /// it needs recalculation: a long closes at the bid, a short at the ask; gross profit is
    /// exchanged to the deposit asset. Without a close price or an exchange rate the values are
    /// left unknown (null).
    /// </summary>
    public sealed class PositionRecalculationService : IPositionRecalculationService, IDisposable
    {
        private readonly IRecalculatedPositionsStorage _recalculatedPositionsStorage;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IDepositAssetProvider _depositAssetProvider;

        public PositionRecalculationService(IRecalculatedPositionsStorage recalculatedPositionsStorage, IProfitCalculationService profitCalculationService,
            IPipsCalculationService pipsCalculationService, IDepositAssetProvider depositAssetProvider)
        {
            _recalculatedPositionsStorage = recalculatedPositionsStorage;
            _profitCalculationService = profitCalculationService;
            _pipsCalculationService = pipsCalculationService;
            _depositAssetProvider = depositAssetProvider;
            _recalculatedPositionsStorage.RecalculationNeeded += OnRecalculationNeeded;
        }

        public event Action<IEnumerable<IPosition>> PositionsRecalculated;

        private void OnRecalculationNeeded(IPosition position)
        {
            // Only the concrete Position type can be written to. Any other IPosition is skipped,
            // and no PositionsRecalculated is raised for it.
            if (!(position is Position concrete))
                return;

            var symbol = position.Symbol;
            var closeQuote = position.TradeSide == TradeSide.Buy ? symbol.Bid : symbol.Ask;
            var closePrice = closeQuote?.Value;
            // DeferExchanger may be absent, which leaves rate null. A null rate keeps the profits
            // unknown while pips can still be set.
            var rate = position.DeferExchanger?.ExchangeRate;
            var depositAsset = _depositAssetProvider.DepositAsset;

            decimal? grossProfit = null;
            decimal? netProfit = null;
            decimal? pips = null;
            // Pips need only the close price. Profits also need an exchange rate and a deposit
            // asset. For example, a known bid with no rate gives pips but a null gross and net
            // profit.
            if (closePrice.HasValue)
            {
                pips = _pipsCalculationService.CalculateProfitInPips(position.TradeSide, position.EntryPrice, closePrice.Value, symbol.DigitsInfo.PipSize);
                if (rate.HasValue && depositAsset != null)
                {
                    var gross = _profitCalculationService.CalculateGrossProfitInDepositAsset(position.TradeSide, closePrice.Value, position.EntryPrice,
                        position.Size, rate.Value, depositAsset.Info.Digits, position.SymbolPipPosition);
                    grossProfit = gross;
                    // A conversion fee that comes back null counts as 0, so a missing fee never
                    // blocks the net profit. Net profit is built from the gross just calculated
                    // together with swap, commissions and the fee.
                    netProfit = _profitCalculationService.CalculateNetProfit(gross, position.Swap, position.Commissions, 
                        _profitCalculationService.CalculatePnlConversionFee(symbol.QuoteAsset, depositAsset, gross, position.PnlConversionFeeRate) ?? 0m);
                }
            }

            // This is called even when every value is null, so each request ends in a write and an
            // announcement, whatever is known.
            concrete.Recalculate(closePrice, grossProfit, netProfit, pips);
            // Each event carries a one-element array; positions are never batched here.
            PositionsRecalculated?.Invoke(new[] { position });
        }

        public void Dispose()
        {
            _recalculatedPositionsStorage.RecalculationNeeded -= OnRecalculationNeeded;
        }
    }
}
