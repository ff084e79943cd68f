using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Turns a server order into a domain order once its symbol is loaded. Prices arrive in
    /// server quote form, volumes in cents, slippage in points and relative protection as a price
    /// distance.
    /// </summary>
    [Export(typeof(IProtoOrderToOrderAsyncTranslator))]
    public sealed class ProtoOrderToOrderAsyncTranslator : IProtoOrderToOrderAsyncTranslator
    {
        /// <summary>
        /// Supplies the symbol model, whose lot size and digits info are needed before any field
        /// can be converted.
        /// </summary>
        private readonly ISymbolRepository _symbolRepository;

        public ProtoOrderToOrderAsyncTranslator(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public async Task<Order> TranslateAsync(ProtoOrder protoOrder, IPublicCancellationToken cancellationToken)
        {
            var result = await _symbolRepository.GetSymbolModelById(protoOrder.SymbolId, cancellationToken);
            // A null result, a failed lookup and a missing symbol model all give a null order
            // rather than an exception, so callers must expect null.
            if (result == null || !result.Succeed || result.SymbolModel == null)
                return null;

            return Translate(protoOrder, result.SymbolModel);
        }

        private static Order Translate(ProtoOrder proto, ISymbol symbol)
        {
            var orderType = ToDomain(proto.OrderType);
            var status = ToDomain(proto.OrderStatus);
            // Only accepted limit, stop and stop-limit orders count as pending. An accepted market
            // order, or any filled, rejected, expired or canceled order, does not.
            var isPending = status == OrderStatus.Accepted &&
                            (orderType == OrderType.Limit || orderType == OrderType.Stop || orderType == OrderType.StopLimit);
            var executionPrice = proto.ShouldSerializeExecutionPrice() ? proto.ExecutionPrice.ToDecimalFromServerQuote() : (decimal?)null;
            // Entry price prefers the limit price, then the stop price, then the execution price,
            // and is 0 when none is set. A stop-limit order carrying both limit and stop prices
            // takes its limit price.
            var entryPrice = proto.ShouldSerializeLimitPrice() ? proto.LimitPrice.ToDecimalFromServerQuote()
                : proto.ShouldSerializeStopPrice() ? proto.StopPrice.ToDecimalFromServerQuote()
                : executionPrice ?? 0m;
            var digitsInfo = symbol.DigitsInfo;
            // Pip size turns the relative stop loss and take profit distances into pips below.
            var pipSize = digitsInfo.PipSize;

            // Slippage points are divided by 10 to the power of the point digits, so 15 points
            // with 5 point digits gives 0.00015. A converted relative distance of 0.0050 with a
            // pip size of 0.0001 gives 50 pips. Executed volume is 0 when absent, the trailing and
            // guaranteed flags are false when absent, and the last update time falls back to the
            // open time.
            return new Order(proto.OrderId,
                symbol,
                orderType,
                status,
                isPending,
                proto.TradeSide == ProtoTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell,
                entryPrice,
                executionPrice,
                Size.FromVolume(proto.Volume.ToMoneyFromCents(), symbol.LotSize),
                Size.FromVolume(proto.ShouldSerializeExecutedVolume() ? proto.ExecutedVolume.ToMoneyFromCents() : 0m, symbol.LotSize),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.OpenTimestamp),
                proto.ShouldSerializeExpirationTimestamp() ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.ExpirationTimestamp) : (DateTime?)null,
                proto.ShouldSerializeSlippageInPoints() ? proto.SlippageInPoints / (decimal)Math.Pow(10, digitsInfo.PointDigits) : (decimal?)null,
                proto.ShouldSerializeStopTriggerMethod() ? ToDomain(proto.StopTriggerMethod) : (OrderTriggerMethod?)null,
                proto.ShouldSerializeStopLoss() ? proto.StopLoss.ToDecimalFromServerQuote() : (decimal?)null,
                proto.ShouldSerializeRelativeStopLoss() ? proto.RelativeStopLoss.ToDecimalFromServerQuote() / pipSize : (decimal?)null,
                proto.ShouldSerializeTrailingStopLoss() && proto.TrailingStopLoss,
                proto.ShouldSerializeGuaranteedStopLoss() && proto.GuaranteedStopLoss,
                proto.ShouldSerializeStopLossTriggerMethod() ? ToDomain(proto.StopLossTriggerMethod) : (OrderTriggerMethod?)null,
                proto.ShouldSerializeTakeProfit() ? proto.TakeProfit.ToDecimalFromServerQuote() : (decimal?)null,
                proto.ShouldSerializeRelativeTakeProfit() ? proto.RelativeTakeProfit.ToDecimalFromServerQuote() / pipSize : (decimal?)null,
                proto.Comment,
                proto.ShouldSerializeUtcLastUpdateTimestamp()
                    ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp)
                    : UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.OpenTimestamp));
        }

        /// <summary>
        /// Any server type not listed, including values outside the enum, maps to Market, which
        /// also keeps such orders out of the pending check.
        /// </summary>
        private static OrderType ToDomain(ProtoOrderType orderType)
        {
            switch (orderType)
            {
                case ProtoOrderType.Limit: return OrderType.Limit;
                case ProtoOrderType.Stop: return OrderType.Stop;
                case ProtoOrderType.StopLossTakeProfit: return OrderType.StopLossTakeProfit;
                case ProtoOrderType.StopLimit: return OrderType.StopLimit;
                case ProtoOrderType.StopOut: return OrderType.StopOut;
                default: return OrderType.Market;
            }
        }

        /// <summary>
        /// Any unlisted status maps to Accepted. Server Cancelled maps to domain Canceled.
        /// </summary>
        private static OrderStatus ToDomain(ProtoOrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case ProtoOrderStatus.Filled: return OrderStatus.Filled;
                case ProtoOrderStatus.Rejected: return OrderStatus.Rejected;
                case ProtoOrderStatus.Expired: return OrderStatus.Expired;
                case ProtoOrderStatus.Cancelled: return OrderStatus.Canceled;
                default: return OrderStatus.Accepted;
            }
        }

        /// <summary>
        /// Any trigger method not listed maps to Trade.
        /// </summary>
        private static OrderTriggerMethod ToDomain(ProtoOrderTriggerMethod triggerMethod)
        {
            switch (triggerMethod)
            {
                case ProtoOrderTriggerMethod.OppositeTrade: return OrderTriggerMethod.OppositeTrade;
                case ProtoOrderTriggerMethod.DoubleTrade: return OrderTriggerMethod.DoubleTrade;
                case ProtoOrderTriggerMethod.DoubleOppositeTrade: return OrderTriggerMethod.DoubleOppositeTrade;
                default: return OrderTriggerMethod.Trade;
            }
        }
    }
}
