/*
 * Turns raw payload bytes into an untyped object, chosen by the protobuf blotter item type.
 */
using Core.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IBlotterPayloadDeserializer
	{
		object Deserialize(byte[] protoPayload, ProtoBlotterItemType itemType);
	}
}
