/*
 * Tests the persistence path for settings. A StorageTranslator turns mementoes into
 * DynamicVariantType storages and back: it finds each record's memento type by its identity key,
 * and ClassMapper, built over the registered class maps, maps the properties. The JSON formatter
 * turns the storages into text and back again. The first test sends a version record and a nested
 * proxy tree through the whole chain. The second feeds storages in directly to show that records
 * which cannot be read are dropped while the others still load. The third drives FileStorage on a
 * real temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Mapper;
using Core.Mapper.Configuration;
using Core.Mapper.Mappers;
using Core.Tools.FileManagement;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Persistence.Mappings;
using Mobile.Infrastructure.Persistence.Mementoes;
using Mobile.Infrastructure.Persistence.Translators;
using Xunit;

namespace Mobile.Tests.Persistence
{
    public class PersistenceTests
    {
        /// <summary>
        /// Wraps a ServerProxyInfoMemento so that the whole proxy tree can be stored as one root
        /// record under the "Proxy" identity.
        /// </summary>
        public class ProxyRootMemento : IStorableMemento { public ServerProxyInfoMemento Proxy { get; set; } }

        private class ProxyRootMap : ClassMap<ProxyRootMemento>
        {
            /// <summary>
            /// The proxy is stored as a nested storage under the key "Proxy", so the record looks
            /// like "Proxy" → { "Proxy" → {...} }. The second test builds that same shape by hand.
            /// </summary>
            public ProxyRootMap() { MapAsReference("Proxy", x => x.Proxy, (t, value) => t.Proxy = value); }
        }

        private class TestMapModule : MapModule
        {
            /// <summary>
            /// Each Register call pairs a memento type with a factory for its map. Only the two
            /// root types that these tests store are registered here.
            /// </summary>
            public TestMapModule() { Register<VersionMemento>(() => new VersionMementoMap()); Register<ProxyRootMemento>(() => new ProxyRootMap()); }
        }

        private class Maps : global::Core.Mapper.Configuration.MapContainer
        {
            /// <summary>
            /// The container holds both modules: the common maps and the test maps above.
            /// </summary>
            public Maps() { RegisterModule<CommonMapModule>(); RegisterModule<TestMapModule>(); }
        }

        private class Identities : IMementoesIdentityMap
        {
            /// <summary>
            /// Maps each record key to its memento type. The keys match the dictionaries used
            /// below. A key missing here, such as "Unknown" in the second test, makes
            /// TryGetMementoType return false.
            /// </summary>
            private readonly Dictionary<string, Type> _types = new Dictionary<string, Type> { ["Version"] = typeof(VersionMemento), ["Proxy"] = typeof(ProxyRootMemento) };
            public IEnumerable<KeyValuePair<string, Type>> AllRootMementoes => _types;
            public bool TryGetMementoType(string identity, out Type type) => _types.TryGetValue(identity, out type);
            public bool TryGetMementoIdentity(Type type, out string identity) => throw new NotSupportedException();
            public string GetMementoIdentity(Type type) => throw new NotSupportedException();
            public Type GetMementoType(string identity) => _types[identity];
        }

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own translator,
        /// mapper and map container.
        /// </summary>
        private readonly StorageTranslator _translator = new StorageTranslator(
            new Identities(), new ClassMapper(new Maps(), new ObjectStorageFactory(), new MapperRegistry()));

        [Fact]
        public void MementoesSurviveTranslatorAndJsonRoundTrip()
        {
            // This plant sits four levels down (proxy → connections collection → connection →
            // plants). The round trip therefore covers arrays of mementoes inside mementoes, and
            // TimeSpan values at depth.
            var plant = new PlantConnectionInfoMemento { Plant = "P1", IsOnline = true, MarketDataLatency = TimeSpan.FromSeconds(3) };
            var proxy = new ServerProxyInfoMemento
            {
                ServerIpAddress = "proxy.example", UserToProxyLatency = TimeSpan.FromMilliseconds(42), UseIPAddress = true,
                ProxyEnvironments = new[] { new ProxyEnvironmentMemento { EnvironmentName = "Live", EnvironmentType = "Real" } },
                ConnectionsCollectionMemento = new ProxyConnectionsCollectionMemento { ProxyConnections = new[] { new ProxyConnectionsInfoMemento { ServerNodeName = "node1", Plants = new[] { plant } } } }
            };
            var mementoes = new Dictionary<string, IStorableMemento>
            {
                ["Version"] = new VersionMemento { Major = 7, Minor = 2, ScriptNumber = 11 }, ["Proxy"] = new ProxyRootMemento { Proxy = proxy }
            };
            var formatter = new JsonPersistenceFormatter();
            // The steps run in this order: TranslateToStorage, Serialize, Deserialize,
            // TranslateToMementoes. Each half must undo the other for the field checks below to
            // hold.
            var restored = _translator.TranslateToMementoes(formatter.Deserialize(formatter.Serialize(_translator.TranslateToStorage(mementoes))));

            var version = Assert.IsType<VersionMemento>(restored["Version"]);
            Assert.Equal((7, 2, 11), (version.Major, version.Minor, version.ScriptNumber));
            var p = Assert.IsType<ProxyRootMemento>(restored["Proxy"]).Proxy;
            Assert.Equal(("proxy.example", TimeSpan.FromMilliseconds(42), true), (p.ServerIpAddress, p.UserToProxyLatency, p.UseIPAddress));
            // Assert.Single fails unless exactly one environment came back, which makes the index
            // 0 read next valid.
            Assert.Equal(("Live", "Real"), (Assert.Single(p.ProxyEnvironments).EnvironmentName, p.ProxyEnvironments[0].EnvironmentType));
            var connection = Assert.Single(p.ConnectionsCollectionMemento.ProxyConnections);
            // The variable now holds the restored plant, not the original, so the final check
            // compares read-back values with the literals.
            plant = Assert.Single(connection.Plants);
            Assert.Equal(("node1", "P1", true, TimeSpan.FromSeconds(3)), (connection.ServerNodeName, plant.Plant, plant.IsOnline, plant.MarketDataLatency));
        }

        [Fact]
        public void UnknownAndCorruptRecordsAreSkippedAndTheRestLoads()
        {
            // Three records. "Version" holds text where a number is needed, the map has no type
            // for "Unknown", and "Proxy" is well formed. Inside the proxy, the key "Server" comes
            // back as ServerIpAddress, so the stored key differs from the property name.
            var storages = new Dictionary<string, DynamicVariantType>
            {
                ["Version"] = new DynamicVariantType { ["Major"] = "not a number" },
                ["Unknown"] = new DynamicVariantType(),
                ["Proxy"] = new DynamicVariantType { ["Proxy"] = new DynamicVariantType { ["Server"] = "proxy.example" } }
            };
            var restored = _translator.TranslateToMementoes(storages);
            // Single proves that both bad records were left out entirely: no VersionMemento is
            // returned, not even a half-filled one.
            Assert.Equal("proxy.example", Assert.IsType<ProxyRootMemento>(Assert.Single(restored).Value).Proxy.ServerIpAddress);
        }

        [Fact]
        public void A_save_stopped_between_deleting_the_file_and_moving_its_temp_file_loads_the_saved_data()
        {
            // A random folder name under the temp path keeps runs apart. The finally block deletes
            // the folder with its contents even when an assert fails.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, "settings");
                var formatter = new JsonPersistenceFormatter();
                var saved = new Dictionary<string, DynamicVariantType> { ["Proxy"] = new DynamicVariantType { ["Server"] = "proxy.example" } };
                // Only the ".json~temp" file exists: the state left when a save stops after the
                // old file is gone but before the temp file was moved into place. The path is
                // given without an extension, and ".json" is added to it.
                File.WriteAllText(path + ".json~temp", formatter.Serialize(saved));

                // FileService does real file work here. LoadStorageFrom returns a result whose
                // Storage is the loaded record dictionary.
                var loaded = new FileStorage(new FileService(), null, formatter).LoadStorageFrom(path).Storage;

                Assert.Equal("proxy.example", Assert.Single(loaded).Value["Server"]);
                // After the load, the ".json" file exists, so loading from the temp file also
                // completes the interrupted move.
                Assert.True(File.Exists(path + ".json"));
            }
            finally
            {
                // The second argument true deletes the folder recursively, including whichever
                // settings files the load left.
                Directory.Delete(folder, true);
            }
        }
    }
}
