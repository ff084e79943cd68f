/*
 * Converts both ways between the protobuf blotter filter and the domain IBlotterFilter.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Filter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IBlotterFilterTranslator
	{
		IBlotterFilter ToDomain(ProtoBlotterFilter protoFilter);

		ProtoBlotterFilter ToProto(IBlotterFilter domainFilter);
	}
}
