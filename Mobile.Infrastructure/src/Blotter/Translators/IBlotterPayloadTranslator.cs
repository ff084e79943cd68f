/*
 * Declares the protobuf item type, the payload CLR type and the domain item types it covers. It
 * turns a proto item plus its already deserialized payload into a domain blotter item,
 * asynchronously and cancellably.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IBlotterPayloadTranslator
	{
		Type ProtoPayloadType { get; }

		ProtoBlotterItemType ProtoItemType { get; }

		BlotterItemType[] DomainItemTypes { get; }

		Task<IBlotterItem> TranslateAsync(
			ProtoBlotterItem protoBlotterItem,
			object deserializedPayload,
			IPublicCancellationToken cancellationToken);
	}
}
