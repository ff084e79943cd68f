/*
 * Builds a closing light deal from a server deal in three steps: it checks for a close detail,
 * loads the symbol by id through the repository, then fills ClosingLightDeal from the deal's
 * fields using the close-detail and offset translators. Every failure detected here returns an
 * Error result carrying no details, and a success is wrapped in Ok.
 */
using System.Threading.Tasks;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Core.Tools.Time;
using Mobile.Domain.Deals;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Turns a server deal that closed (part of) a position into a light closing deal once its
    /// symbol is loaded. A deal without close details closes nothing and gives an error.
    /// </summary>
    public sealed class ClosingProtoDealToLightDealTranslator : IClosingProtoDealToLightDealTranslator
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly ILightClosePositionDetailsTranslator _closePositionDetailsTranslator;
        private readonly IClosingDealOffsetTranslator _closingDealOffsetTranslator;
        /// <summary>
        /// Only handed on to each deal; this class calls nothing on it.
        /// </summary>
        private readonly IProfitCalculationService _profitCalculationService;

        public ClosingProtoDealToLightDealTranslator(ISymbolRepository symbolRepository,
            ILightClosePositionDetailsTranslator closePositionDetailsTranslator, IClosingDealOffsetTranslator closingDealOffsetTranslator,
            IProfitCalculationService profitCalculationService)
        {
            _symbolRepository = symbolRepository;
            _closePositionDetailsTranslator = closePositionDetailsTranslator;
            _closingDealOffsetTranslator = closingDealOffsetTranslator;
            _profitCalculationService = profitCalculationService;
        }

        public async Task<Result<IClosingLightDeal>> TranslateAsync(ProtoDeal protoDeal, IPublicCancellationToken cancellationToken)
        {
            var detail = protoDeal.ClosePositionDetail;
            if (detail == null)
                return new Error<IClosingLightDeal>();

            var symbolResult = await _symbolRepository.GetSymbolModelById(protoDeal.SymbolId, cancellationToken);
            // A null result, a failed lookup or a missing model all end with an Error, since the
            // close detail needs the symbol's lot size.
            if (symbolResult == null || !symbolResult.Succeed || symbolResult.SymbolModel == null)
                return new Error<IClosingLightDeal>();

            var symbol = symbolResult.SymbolModel;
            // Any side other than Buy counts as Sell, and the deal type always follows the side.
            var tradeSide = protoDeal.TradeSide == ProtoTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell;
            // ShouldSerialize checks tell a set optional field from an absent one, so a missing
            // snapshot id, balance or execution price becomes null rather than the protobuf
            // default. Timestamps are converted from milliseconds, the balance from cents and the
            // execution price from server quote units. The deal gets exactly one offset, built
            // from the deal itself.
            var deal = new ClosingLightDeal(protoDeal.DealId,
                protoDeal.ShouldSerializePriceSnapshotId() ? protoDeal.PriceSnapshotId : null,
                protoDeal.PositionId,
                protoDeal.OrderId,
                symbol,
                ToDomain(protoDeal.DealStatus),
                tradeSide,
                tradeSide == TradeSide.Buy ? DealType.Buy : DealType.Sell,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.ExecutionTimestamp),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.CreateTimestamp),
                _profitCalculationService,
                _closePositionDetailsTranslator.Translate(detail, symbol.LotSize),
                detail.ShouldSerializeBalance() ? detail.Balance.ToMoneyFromCents() : null,
                null,
                new[] { _closingDealOffsetTranslator.Translate(protoDeal) },
                protoDeal.ShouldSerializeExecutionPrice() ? protoDeal.ExecutionPrice.ToDecimalFromServerQuote() : null,
                (decimal)protoDeal.BaseToUsdConversionRate);
            return new Ok<IClosingLightDeal>(deal);
        }

        /// <summary>
        /// Filled and every status without a case map to Filled, so an unknown server status reads
        /// as a filled deal.
        /// </summary>
        private static DealStatus ToDomain(ProtoDealStatus status)
        {
            switch (status)
            {
                case ProtoDealStatus.PartiallyFilled: return DealStatus.PartiallyFilled;
                case ProtoDealStatus.Rejected: return DealStatus.Rejected;
                case ProtoDealStatus.InternallyRejected: return DealStatus.InternallyRejected;
                case ProtoDealStatus.Error: return DealStatus.Error;
                case ProtoDealStatus.Missed: return DealStatus.Missed;
                default: return DealStatus.Filled;
            }
        }
    }
}
