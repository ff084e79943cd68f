/*
 * Maps a blotter item with a news payload into an EconomicCalendarBlotterItem. The event details
 * are translated by the injected INewsTranslator, and the result is returned as an already
 * completed task.
 */
using System.Threading.Tasks;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.EconomicCalendar;
using Mobile.Infrastructure.Server.Translators;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterEconomicCalendarEventTranslator : BlotterPayloadTranslatorBase<ProtoCIDNews>
    {
        private readonly INewsTranslator _newsTranslator;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.EconomicCalendarItem;

        public override BlotterItemType[] DomainItemTypes { get; } =
            { EconomicCalendarBlotterItem.BlotterItemType };

        public BlotterEconomicCalendarEventTranslator(INewsTranslator newsTranslator)
        {
            _newsTranslator = newsTranslator;
        }

        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
                                                             ProtoCIDNews payload,
                                                             IPublicCancellationToken cancellationToken)
        {
            IEconomicEventInfo econonomicEvent = _newsTranslator.ToDomain(payload);
            return Task.FromResult<IBlotterItem>(
                new EconomicCalendarBlotterItem(
                    protoBlotterItem.ShouldSerializeItemId() ? protoBlotterItem.ItemId : default(long?),
                    UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                    protoBlotterItem.ItemType.ToString(),
                    econonomicEvent));
        }
    }
}
