/*
 * Builds a full Deal from a server deal: it loads the symbol by id through the repository, then
 * fills Deal from the message, using the close-detail translator for the optional close data and
 * handing the profit calculation service on to the deal. A symbol that cannot be loaded yields an
 * Error result with no details; anything else succeeds.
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
    /// Turns a server deal into a full deal once its symbol is loaded: volumes, stake, commission and balance in
    /// cents, prices in server quote units.
    /// </summary>
    public class ProtoDealToDealTranslator : IProtoDealToDealTranslator
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly ILightClosePositionDetailsTranslator _closePositionDetailsTranslator;
        /// <summary>
        /// Only handed on to each deal; this class calls nothing on it.
        /// </summary>
        private readonly IProfitCalculationService _profitCalculationService;

        public ProtoDealToDealTranslator(ISymbolRepository symbolRepository,
            ILightClosePositionDetailsTranslator closePositionDetailsTranslator, IProfitCalculationService profitCalculationService)
        {
            _symbolRepository = symbolRepository;
            _closePositionDetailsTranslator = closePositionDetailsTranslator;
            _profitCalculationService = profitCalculationService;
        }

        public async Task<Result<IDeal>> TranslateAsync(ProtoDeal protoDeal, IPublicCancellationToken cancellationToken)
        {
            var symbolResult = await _symbolRepository.GetSymbolModelById(protoDeal.SymbolId, cancellationToken);
            // A null result, a failed lookup or a missing model all end with an Error; nothing
            // else in the message is checked.
            if (symbolResult == null || !symbolResult.Succeed || symbolResult.SymbolModel == null)
                return new Error<IDeal>();

            var symbol = symbolResult.SymbolModel;
            // Unlike the closing translator, an absent detail is allowed here:
            // LightClosePositionDetailsTranslator returns null for it, and the balance is guarded
            // by the null check below.
            var detail = protoDeal.ClosePositionDetail;
            var tradeSide = protoDeal.TradeSide == ProtoTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell;
            // Volume, filled volume and commission come from cents, and the execution price from
            // server quote units. Margin rate, snapshot id and execution price are null when their
            // ShouldSerialize check says the field was not set. Label, comment and channel are
            // copied as they are.
            var deal = new Deal(protoDeal.DealId,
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
                detail != null && detail.ShouldSerializeBalance() ? detail.Balance.ToMoneyFromCents() : null,
                null,
                (decimal)protoDeal.BaseToUsdConversionRate,
                protoDeal.Volume.ToMoneyFromCents(),
                protoDeal.FilledVolume.ToMoneyFromCents(),
                null,
                protoDeal.ShouldSerializeExecutionPrice() ? protoDeal.ExecutionPrice.ToDecimalFromServerQuote() : null,
                protoDeal.Commission.ToMoneyFromCents(),
                protoDeal.ShouldSerializeMarginRate() ? (decimal)protoDeal.MarginRate : null,
                null,
                protoDeal.Label,
                protoDeal.Comment,
                protoDeal.Channel);
            return new Ok<IDeal>(deal);
        }

        /// <summary>
        /// Same mapping as the closing translator: Filled and any status without a case become
        /// Filled.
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
