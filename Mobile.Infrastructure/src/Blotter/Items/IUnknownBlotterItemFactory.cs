/*
 * Wraps a protobuf blotter item in a domain IUnknownBlotterItem.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	public interface IUnknownBlotterItemFactory
	{
		IUnknownBlotterItem Create(ProtoBlotterItem protoBlotterItem);
	}
}
