/*
 * Shared creation of position-closed items. Every subclass registers the single PositionClosedItem
 * domain type and differs only in the close kind it passes. Create receives the already resolved
 * item time, trade side, size and trader account, and it overrides only the final building step.
 * The event info gets the close kind and deal type. It also gets the deal and position ids, the
 * symbol, the execution price, the net profit as money with the payload's precision, and the take
 * profit and stop loss prices.
 */
using System;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    /// <summary>
    /// A close by protection tells by its deal type whether the stop loss or the take profit closed
    /// the position; the other closes are market deals.
    /// </summary>
    public abstract class BlotterPositionClosedEventTranslatorBase : BlotterTradeEventTranslatorBase
    {
        private readonly PositionClosedType _positionClosedType;

        protected BlotterPositionClosedEventTranslatorBase(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                           ProtoBlotterItemType protoItemType, PositionClosedType positionClosedType)
            : base(loginableLinkedAccountRepository, protoItemType, BlotterItemType.PositionClosedItem)
        {
            _positionClosedType = positionClosedType;
        }

        protected override IBlotterItem Create(ProtoBlotterItem protoBlotterItem, DateTime itemTime, ProtoBlotterTradeItem payload,
                                               TradeSide tradeSide, IBlotterSize size, ICIdTraderAccount traderAccount)
        {
            // Only ClosedBySLTP reads ClosedByTakeProfit: true gives TakeProfit and false gives
            // StopLoss. Every other close kind is Market, whatever that flag holds.
            var dealType = _positionClosedType != PositionClosedType.ClosedBySLTP ? DealType.Market
                : payload.ClosedByTakeProfit ? DealType.TakeProfit : DealType.StopLoss;
            return new PositionClosedBlotterItem(protoBlotterItem.ItemId, itemTime, protoBlotterItem.ItemType.ToString(),
                new PositionClosedEventInfo(_positionClosedType, dealType, payload.DealId, payload.PositionId, payload.SymbolName,
                    tradeSide, size, (decimal) payload.ExecutionPrice, payload.ToMoneyWithPrecision(payload.NetProfit),
                    ToPrice(payload.TakeProfit, payload.ShouldSerializeTakeProfit()),
                    ToPrice(payload.StopLoss, payload.ShouldSerializeStopLoss()),
                    traderAccount));
        }
    }
}
