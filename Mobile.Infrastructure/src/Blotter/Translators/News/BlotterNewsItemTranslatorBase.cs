/*
 * Shared translation for news payloads; each subclass gives one proto item type and a pair of
 * domain types. Both types are registered, so a single translator answers for either of them. For
 * each article, the type is picked by whether its image URL is set. Translation does no I/O and
 * returns an already completed task holding a news item with title, summary, image URL and
 * content.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.Infrastructure.Blotter.Translators.News
{
    /// <summary>
    /// An article with an image URL becomes the with-image item type, any other the without-image
    /// type, so that the filter's one checkbox covers both.
    /// </summary>
    public abstract class BlotterNewsItemTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterNewsItem>
    {
        private readonly BlotterItemType _withImageType;
        private readonly BlotterItemType _withoutImageType;

        protected BlotterNewsItemTranslatorBase(ProtoBlotterItemType protoItemType, BlotterItemType withImageType, BlotterItemType withoutImageType)
        {
            ProtoItemType = protoItemType;
            _withImageType = withImageType;
            _withoutImageType = withoutImageType;
            DomainItemTypes = new[] { withImageType, withoutImageType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterNewsItem payload, IPublicCancellationToken cancellationToken)
        {
            // Any non-empty image URL selects the with-image type, whether or not the image can
            // load; null and empty both select the without-image type.
            var itemType = string.IsNullOrEmpty(payload.ImageUrl) ? _withoutImageType : _withImageType;
            return Task.FromResult<IBlotterItem>(
                new FxStreetNewsItem(
                    protoBlotterItem.ItemId,
                    protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                    protoBlotterItem.ItemType.ToString(),
                    itemType,
                    payload.Title,
                    payload.Summary,
                    payload.ImageUrl,
                    payload.Content));
        }
    }
}
