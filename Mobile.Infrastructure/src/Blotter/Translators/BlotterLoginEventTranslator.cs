/*
 * Turns a user-login blotter item and its payload into a domain login item, carrying the item id,
 * timestamp, type name and the payload's app, device, location and address fields.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators
{
    /// <summary>
    /// Maps TypeUserLogin items to PellaroLoginItem, passing the payload fields through unchanged.
    /// </summary>
    public class BlotterLoginEventTranslator : BlotterPayloadTranslatorBase<ProtoBlotterUserLoginItem>
    {
        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterUserLoginItem payload, IPublicCancellationToken cancellationToken)
        {
            // The translation needs no lookups, so it completes synchronously and never observes
            // the cancellation token.
            return Task.FromResult<IBlotterItem>(
                new PellaroLoginItem(
                    protoBlotterItem.ItemId,
                    protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                    protoBlotterItem.ItemType.ToString(),
                    payload.AppName,
                    payload.DeviceName,
                    payload.City,
                    payload.ClientIp,
                    payload.Latitude,
                    payload.Longitude
                ));
        }

        /// <summary>
        /// These two properties tell the translators map which proto item type this class handles
        /// and which domain type it produces.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.TypeUserLogin;
        public override BlotterItemType[] DomainItemTypes { get; } = {PellaroLoginItem.BlotterItemType};
    }
}
