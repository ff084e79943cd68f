/*
 * Holds three objects built before the main container exists: the local cross-broker GUI settings
 * storage, the map container and the proto message serializer. The factory, the initializer and
 * the main container factory then all work with these same instances.
 */
using Core.Mapper.Configuration;
using Mobile.Connection.Serialization;
using Mobile.Domain.GuiSettings;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
	public class IndependentSingletonsCollection
	{
		public IndependentSingletonsCollection(ILocalCrossBrokerGuiSettingsStorage localGuiSettingsStorage,
			IMapContainer mapContainer,
			IProtoMessageSerializer protoMessageSerializer)
		{
			LocalCrossBrokerGuiSettingsStorage = localGuiSettingsStorage;
			MapContainer = mapContainer;
			ProtoMessageSerializer = protoMessageSerializer;
		}

		public ILocalCrossBrokerGuiSettingsStorage LocalCrossBrokerGuiSettingsStorage { get; }
		public IMapContainer MapContainer { get; }
		public IProtoMessageSerializer ProtoMessageSerializer { get; }
	}
}
