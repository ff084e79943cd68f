/*
 * Lookup keyed by protobuf blotter item type. It gives the payload CLR type and the translator for
 * a type, and maps sets of item types between proto and domain in both directions.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IBlotterTranslatorsMap
	{
		Type GetProtoPayloadType(ProtoBlotterItemType protoBlotterItemType);

		IBlotterPayloadTranslator GetTranslator(ProtoBlotterItemType itemType);

		IReadOnlyList<BlotterItemType> ToDomainTypes(IEnumerable<ProtoBlotterItemType> protoBlotterItemTypes);

		IReadOnlyList<ProtoBlotterItemType> ToProtoTypes(IEnumerable<BlotterItemType> domainBlotterItemTypes);
	}
}
