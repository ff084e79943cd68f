/*
 * Maps a server position onto the domain Position constructor in one call, with no lookups of its
 * own. The symbol supplies lot size and quote asset, and the injected factory supplies an
 * exchanger from that quote asset. Close time, stop loss, take profit and stop loss trigger method
 * become null when their ShouldSerialize check is false.
 */
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Turns a server position into a domain position of the given symbol. Prices arrive in server
    /// quote form, volumes and money in cents; profits are exchanged from the symbol's quote asset
    /// to the deposit asset.
    /// </summary>
    public sealed class ProtoPositionToPositionTranslator : IProtoPositionToPositionTranslator
    {
        /// <summary>
        /// Creates a new exchanger for each translated position. The async translator waits for the
        /// deposit asset provider to be ready before this is reached.
        /// </summary>
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;

        public ProtoPositionToPositionTranslator(IDepositDeferExchangerFactory depositDeferExchangerFactory)
        {
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
        }

        public Position Translate(ProtoPosition proto, ISymbol symbol)
        {
            // Status maps Closed to Closed and every other server status to Open. The commission
            // fills the first Commissions argument, and the other two are always 0 here. The
            // trailing and guaranteed stop loss flags are read directly, without a ShouldSerialize
            // check. The last update time falls back to the open time when not set.
            return new Position(proto.PositionId,
                symbol,
                proto.TradeSide == ProtoTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell,
                Size.FromVolume(proto.Volume.ToMoneyFromCents(), symbol.LotSize),
                proto.Price.ToDecimalFromServerQuote(),
                proto.PositionStatus == ProtoPositionStatus.Closed ? PositionStatus.Closed : PositionStatus.Open,
                proto.Swap.ToMoneyFromCents(),
                new Commissions(proto.Commission.ToMoneyFromCents(), 0, 0),
                proto.UsedMargin.ToMoneyFromCents(),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.OpenTimestamp),
                proto.ShouldSerializeCloseTimestamp() ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.CloseTimestamp) : null,
                proto.ShouldSerializeStopLoss() ? proto.StopLoss.ToDecimalFromServerQuote() : null,
                proto.ShouldSerializeTakeProfit() ? proto.TakeProfit.ToDecimalFromServerQuote() : null,
                proto.TrailingStopLoss,
                proto.GuaranteedStopLoss,
                proto.ShouldSerializeStopLossTriggerMethod() ? ToDomain(proto.StopLossTriggerMethod) : null,
                proto.Label,
                proto.Comment,
                proto.Channel,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.ShouldSerializeUtcLastUpdateTimestamp() ? proto.UtcLastUpdateTimestamp : proto.OpenTimestamp),
                _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbol.QuoteAsset));
        }

        /// <summary>
        /// Same mapping as the order translator: any method not listed maps to Trade.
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
