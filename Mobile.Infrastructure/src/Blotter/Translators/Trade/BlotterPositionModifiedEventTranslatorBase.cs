/*
 * Shared translator for every position-modified blotter item. The trade base resolves the account,
 * side, size and time, then the Create override here builds a PositionModifiedBlotterItem tagged
 * with the modification kind that each subclass passes in.
 */
using System;
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public abstract class BlotterPositionModifiedEventTranslatorBase : BlotterTradeEventTranslatorBase
    {
        /// <summary>
        /// Fixed per subclass and stamped on every item built here.
        /// </summary>
        private readonly PositionModifiedType _positionModifiedType;

        /// <summary>
        /// Every subclass maps to the same domain type, PositionModifiedItem, so subclasses differ
        /// only in proto type and modification kind.
        /// </summary>
        protected BlotterPositionModifiedEventTranslatorBase(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                             ProtoBlotterItemType protoItemType, PositionModifiedType positionModifiedType)
            : base(loginableLinkedAccountRepository, protoItemType, BlotterItemType.PositionModifiedItem)
        {
            _positionModifiedType = positionModifiedType;
        }

        protected override IBlotterItem Create(ProtoBlotterItem protoBlotterItem, DateTime itemTime, ProtoBlotterTradeItem payload,
                                               TradeSide tradeSide, IBlotterSize size, ICIdTraderAccount traderAccount)
        {
            // Take-profit and stop-loss go through ToPrice, so an unset proto field becomes null
            // instead of its raw double.
            return new PositionModifiedBlotterItem(protoBlotterItem.ItemId, itemTime, protoBlotterItem.ItemType.ToString(),
                new PositionModifiedEventInfo(_positionModifiedType, payload.PositionId, payload.SymbolName, tradeSide, size,
                    ToPrice(payload.TakeProfit, payload.ShouldSerializeTakeProfit()),
                    ToPrice(payload.StopLoss, payload.ShouldSerializeStopLoss()),
                    traderAccount));
        }
    }
}
