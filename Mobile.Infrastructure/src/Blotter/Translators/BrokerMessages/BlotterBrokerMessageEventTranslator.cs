/*
 * Turns a broker message payload from the blotter feed into a domain blotter item. The item time
 * comes from the payload's millisecond UTC timestamp, and the proto item type's name is kept as
 * the analytic type. When the message names a symbol, the symbol repository is awaited until ready
 * and then asked for that name. A successful lookup yields an order-proposal item that carries the
 * symbol model and trade side. An empty name or a failed lookup falls through to a plain news item
 * built from the same title, summary and image URL.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Blotter.Translators.BrokerMessages
{
    /// <summary>
    /// A message that names a known symbol proposes an order on it; any other message is news.
    /// </summary>
    public class BlotterBrokerMessageEventTranslator : BlotterPayloadTranslatorBase<ProtoBlotterBrokerMessageItem>
    {
        private readonly ISymbolRepository _symbolRepository;

        public BlotterBrokerMessageEventTranslator(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.BrokerMessage;

        public override BlotterItemType[] DomainItemTypes { get; } = { BlotterItemType.BrokerMessage };

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterBrokerMessageItem payload, IPublicCancellationToken cancellationToken)
        {
            var itemTime = protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds();
            var analyticItemType = protoBlotterItem.ItemType.ToString();
            if (!string.IsNullOrEmpty(payload.SymbolName))
            {
                // Readiness is awaited before every lookup, so the name is always resolved against
                // a loaded repository.
                await _symbolRepository.ReadyAsync(cancellationToken);
                var result = await _symbolRepository.GetSymbolModelByName(payload.SymbolName, cancellationToken);
                if (result.Succeed)
                {
                    return new BrokerMessageCreateNewOrderItem(protoBlotterItem.ItemId, itemTime, analyticItemType, payload.Title,
                        payload.Summary, payload.ImageUrl, result.SymbolModel,
                        payload.TradeSide == ProtoTradeSide.Sell ? TradeSide.Sell : TradeSide.Buy);
                }
            }

            return new BrokerMessageNewsItem(protoBlotterItem.ItemId, itemTime, analyticItemType, payload.Title, payload.Summary, payload.ImageUrl);
        }
    }
}
