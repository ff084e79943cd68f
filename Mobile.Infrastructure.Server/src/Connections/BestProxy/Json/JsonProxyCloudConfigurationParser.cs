/*
 * Deserializes proxy list JSON text into JsonProxyCloudConfiguration through the injected
 * serialization service and passes the result through NotNull before returning it. Serializer
 * exceptions are not caught here; ProxyCloudConfigurationParser logs them and rethrows.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.JsonSerialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
	[Export(InstanceKind.Singleton, typeof(IJsonProxyCloudConfigurationParser))]
	public class JsonProxyCloudConfigurationParser : IJsonProxyCloudConfigurationParser
	{
		private readonly IJsonSerializationService _jsonSerializationService;

		public JsonProxyCloudConfigurationParser(IJsonSerializationService jsonSerializationService)
		{
			_jsonSerializationService = jsonSerializationService;
		}

		public JsonProxyCloudConfiguration Parse(string content)
		{
			return _jsonSerializationService.Deserialize<JsonProxyCloudConfiguration>(content).NotNull();
		}
	}
}
