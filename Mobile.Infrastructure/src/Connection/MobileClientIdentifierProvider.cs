/*
 * Registers a single IClientIdentifierProvider whose ClientIdentifier is a fixed string constant.
 */
using Core.Container.Attributes;
using Mobile.Connection.Connection;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Single, typeof(IClientIdentifierProvider))]
public class MobileClientIdentifierProvider : IClientIdentifierProvider
{
	public string ClientIdentifier { get; } = "ctm-";
}
