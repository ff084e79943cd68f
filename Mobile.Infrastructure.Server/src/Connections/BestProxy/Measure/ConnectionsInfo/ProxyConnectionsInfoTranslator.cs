/*
 * Translates a proxy connections JSON document into a domain collection keyed by proxy host. The
 * JSON must be a two-level object that maps each host to an inner object of named entries, each
 * entry a JsonProxyConnectionInfo. The inner keys are dropped, and only the values become plant
 * connection infos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.JsonSerialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo
{
    [Export(InstanceKind.Singleton, typeof(IProxyConnectionsInfoTranslator))]
    public sealed class ProxyConnectionsInfoTranslator : IProxyConnectionsInfoTranslator
    {
        private readonly IJsonSerializationService _jsonSerializationService;

        public ProxyConnectionsInfoTranslator(
            IJsonSerializationService jsonSerializationService)
        {
            _jsonSerializationService = jsonSerializationService;
        }

        public IProxyConnectionsCollection Translate(string json)
        {
            var jsonConnections =
                _jsonSerializationService.Deserialize<Dictionary<string, Dictionary<string, JsonProxyConnectionInfo>>>(
                    json)
                .NotNull();

            var connections = new Dictionary<string, IProxyConnectionsInfo>();
            // For example, {"h1":{"a":{…},"b":{…}}} gives one entry, h1, with two plant infos in
            // the inner dictionary's enumeration order.
            foreach (var (host, hostConnections) in jsonConnections)
            {
                var info = hostConnections.Values.Select(Translate).ToArray();
                // The indexer assignment means a repeated host key overwrites the earlier entry
                // instead of throwing.
                connections[host] = new ProxyConnectionsInfo(info);
            }

            return new ProxyConnectionsCollection(connections);
        }

        private static IPlantConnectionInfo Translate(JsonProxyConnectionInfo info)
        {
            return new PlantConnectionInfo(
                environment: info.Environment,
                info.IsOnline,
                plant: info.Plant,
                info.MarketDataLatency?.Milliseconds());
        }
    }
}
