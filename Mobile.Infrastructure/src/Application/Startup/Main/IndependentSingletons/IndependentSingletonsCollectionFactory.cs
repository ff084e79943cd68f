/*
 * Builds the IndependentSingletonsCollection by direct construction rather than through the
 * container, inside one measured startup event. The heavier steps on these objects run later as
 * tasks in IndependentSingletonsInitializer: building the map container, initializing serializer
 * mappings and loading GUI settings.
 */
using Core.Mapper.Configuration;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.FileManagement;
using Mobile.Connection;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Implementation;
using Mobile.Connection.Serialization;
using Mobile.Domain.JsonSerialization;
using Mobile.Infrastructure.Server.GuiSettings;
using Mobile.Infrastructure.Server.GuiSettings.LocalStorage;
using PerformanceEventKind = Core.Tools.Application.Instrumentation.Performance.PerformanceEventKind;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
	public class IndependentSingletonsCollectionFactory : IIndependentSingletonsCollectionFactory
	{
		private readonly IBufferPoolService _bufferPoolService;
		private readonly IFileService _fileService;
		private readonly IGuiSettingsJsonPathService _guiSettingsJsonPathService;
		private readonly IJsonSerializationService _jsonSerializationService;

		public IndependentSingletonsCollectionFactory(IGuiSettingsJsonPathService guiSettingsJsonPathService,
			IFileService fileService,
			IJsonSerializationService jsonSerializationService,
			IBufferPoolService bufferPoolService)
		{
			_guiSettingsJsonPathService = guiSettingsJsonPathService;
			_fileService = fileService;
			_jsonSerializationService = jsonSerializationService;
			_bufferPoolService = bufferPoolService;
		}

		public IndependentSingletonsCollection Create()
		{
			// The using block ends the measurement when the collection is returned.
			using (StartupPerformanceService.Instance.Measure(
				"CreateIndependentSingletons", PerformanceEventLevel.Info, PerformanceEventKind.Startup))
			{
				var mapContainer = CreateMapContainer();
				// The serializer gets a mapper over the proto message types provider, plus the
				// injected buffer pool.
				var protoMessageSerializer = new ProtoMessageSerializer(new ProtobufMessageMapper(new ProtoMessageTypesProvider()), _bufferPoolService);
				return new IndependentSingletonsCollection(CreateLocalCrossBrokerGuiSettingsStorage(), mapContainer, protoMessageSerializer);
			}

		}

		private IMapContainer CreateMapContainer()
		{
			return new Persistence.MapContainer();
		}

		/// <summary>
		/// The storage receives a sections provider factory that combines the JSON path service,
		/// the file service and the JSON serializer. Per-broker section providers are later
		/// obtained from it.
		/// </summary>
		private LocalCrossBrokerGuiSettingsStorage CreateLocalCrossBrokerGuiSettingsStorage()
		{

			var localGuiSettingsSectionsProviderFactory =
				new LocalGuiSettingsSectionsProviderFactory(_guiSettingsJsonPathService, _fileService, _jsonSerializationService);

			return new LocalCrossBrokerGuiSettingsStorage(localGuiSettingsSectionsProviderFactory);
		}
	}
}
