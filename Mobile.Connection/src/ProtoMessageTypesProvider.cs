/*
 * Builds the table that maps numeric payload types to protobuf message types from twelve map
 * modules, and caches it on the first GetMapping call. Module order matters, because lookups in
 * the mapping stop at the first module that knows a payload type.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;

namespace Mobile.Connection
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IProtoMessageTypesProvider) })]
	public class ProtoMessageTypesProvider : IProtoMessageTypesProvider
	{
		ProtobufTypesMapping _protobufTypesMapping;

		public ProtobufTypesMapping GetMapping()
		{
			if (_protobufTypesMapping == null)
			{
				var modules = GetModules();
				_protobufTypesMapping = new ProtobufTypesMapping(modules);
			}

			return _protobufTypesMapping;
		}

		// ToArray copies the array literal, so each call returns a fresh set of new module
		// instances.
		static IProtobufTypesMapModule[] GetModules() => new IProtobufTypesMapModule[]
		{
			new CIDMessagesMapModule(),
			new CommonMessagesMapModule(),
			new CommonModelMessagesMapModule(),
			new CSMessagesMapModule(),
			new HubCloudMessagesMapModule(),
			new JMMessagesMapModule(),
			new ProtoMessageMapModule(),
			new UPMessagesMapModule(),
			new BlotterMessagesMapModule(),
			new BlotterModelMessagesMapModule(),
			new SocialMessagesMapModule(), 
			new SocialModelMessagesMapModule(),
		}.ToArray();
	}
}
