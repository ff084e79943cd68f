/*
 * Round-trips a nested memento through ClassMapper, which turns objects into key-value storages
 * and back using per-type maps collected by a module and a built container. The root map covers
 * each mapping kind: renamed keys, enums kept as ints through a helper or a converter, nested
 * property paths, nested mapped objects, nullable references, a discriminated list of subtypes and
 * two dictionaries. The tests check the stored shape, a pass through a JSON file, and how missing
 * or unknown stored values are restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Core.Mapper.Mappers;
using Newtonsoft.Json;
using Xunit;

namespace Mobile.Tests.Mapper
{
	public class ClassMapperTests
	{
		public enum Kind { First, Second, Third }

		public class Point
		{
			public double? Price { get; set; }
		}

		public class ColorMemento
		{
			public int Red { get; set; }
		}

		public class ShapeMemento
		{
			public string Id { get; set; }
		}

		public class CircleMemento : ShapeMemento
		{
			public int Radius { get; set; }
		}

		public class SquareMemento : ShapeMemento
		{
		}

		public class ItemMemento
		{
			public Kind Kind { get; set; }
		}

		public class RootMemento
		{
			public string Name { get; set; } = "untitled";
			public Guid InstanceId { get; set; }
			public Kind Kind { get; set; }
			public Kind Flag { get; set; }
			public Kind? Optional { get; set; }
			public TimeSpan? Shift { get; set; }
			public DateTime Created { get; set; }
			public Point Point { get; set; } = new Point();
			public ColorMemento Color { get; set; }
			public ColorMemento Accent { get; set; }
			public List<ShapeMemento> Shapes { get; set; } = new List<ShapeMemento>();
			public Dictionary<long, ItemMemento> Items { get; set; } = new Dictionary<long, ItemMemento>();
			public Dictionary<string, decimal> Stakes { get; set; }
		}

		private class RootMementoMap : ClassMap<RootMemento>
		{
			public RootMementoMap()
			{
				Map(m => m.Name);
				// This is stored under the key "Id", not under the property name.
				Map("Id", m => m.InstanceId, (m, value) => m.InstanceId = value);
				// The enum goes in as its int value, so Kind.Third is stored as 2.
				MapIntEnum(m => m.Kind, (m, value) => m.Kind = value);
				// The converter also stores Flag as an int, so Kind.Second becomes 1.
				Map(m => m.Flag, m => m.Flag).UseTypeConverter<EnumToIntConverter<Kind>>();
				Map(m => m.Optional, m => m.Optional, (m, value) => m.Optional = value).UseTypeConverter<NullableEnumToIntConverter<Kind>>();
				Map(m => m.Shift);
				Map(m => m.Created, (m, value) => m.Created = value);
				// A nested path is stored as one flat key, "Point.Price", on the root storage.
				// Restoring writes into the Point that RootMemento's initializer already created.
				Map(m => m.Point.Price, (m, value) => m.Point.Price = value);
				// Color is kept as a child storage built by ColorMementoMap.
				MapAsReference(m => m.Color, (m, value) => m.Color = value);
				// Accent is never set by the tests, so it is stored and restored as null.
				MapAsNullable("Accent", m => m.Accent, (m, value) => m.Accent = value);
				// Each list entry gets a "Type" field naming its subtype, and on restore that
				// field picks CircleMementoMap or SquareMementoMap. An entry whose value is not
				// listed here is dropped.
				MapAsCollection("Shapes", m => m.Shapes, (m, value) => m.Shapes = value)
					.DiscriminateOnField("Type")
					.DiscriminatorValueFor<CircleMemento>("Circle")
					.DiscriminatorValueFor<SquareMemento>("Square");
				// Items values become child storages under the same long keys. Stakes, which holds
				// plain decimals, is stored as the dictionary itself.
				MapAsDictionary(m => m.Items, (m, value) => m.Items = value);
				MapAsDictionary("Stakes", m => m.Stakes, (m, value) => m.Stakes = value);
			}
		}

		private class ColorMementoMap : ClassMap<ColorMemento>
		{
			public ColorMementoMap()
			{
				Map("Red", m => m.Red, (m, value) => m.Red = value);
			}
		}

		private class CircleMementoMap : ClassMap<CircleMemento>
		{
			public CircleMementoMap()
			{
				Map(m => m.Id);
				Map(m => m.Radius);
			}
		}

		private class SquareMementoMap : ClassMap<SquareMemento>
		{
			public SquareMementoMap()
			{
				Map(m => m.Id);
			}
		}

		private class ItemMementoMap : ClassMap<ItemMemento>
		{
			public ItemMementoMap()
			{
				MapIntEnum("Kind", m => m.Kind, (m, value) => m.Kind = value);
			}
		}

		private class TestMapModule : MapModule
		{
			public TestMapModule()
			{
				Register(() => new RootMementoMap());
				Register<ColorMemento>(() => new ColorMementoMap());
				Register(() => new CircleMementoMap());
				Register(() => new SquareMementoMap());
				Register(() => new ItemMementoMap());
			}
		}

		private class TestMapContainer : MapContainer
		{
			public TestMapContainer()
			{
				RegisterModule<TestMapModule>();
			}
		}

		private class StorageFactory : IObjectStorageFactory
		{
			public IObjectStorage Create()
			{
				// The mapper's storages come from here as DynamicVariantType, which the tests
				// index by key.
				return new DynamicVariantType();
			}
		}

		private static ClassMapper CreateMapper()
		{
			var mapContainer = new TestMapContainer();
			mapContainer.Build(true);
			return new ClassMapper(mapContainer, new StorageFactory(), new MapperRegistry());
		}

		private static RootMemento CreateMemento()
		{
			// InstanceId is random, so restores are compared with this same memento, never with a
			// fixed id.
			return new RootMemento
			{
				Name = "chart",
				InstanceId = Guid.NewGuid(),
				Kind = Kind.Third,
				Flag = Kind.Second,
				Optional = Kind.Second,
				Shift = TimeSpan.FromMinutes(90),
				Created = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc),
				Point = new Point { Price = 1.25 },
				Color = new ColorMemento { Red = 200 },
				Shapes = new List<ShapeMemento> { new CircleMemento { Id = "c", Radius = 3 }, new SquareMemento { Id = "s" } },
				Items = new Dictionary<long, ItemMemento> { [42] = new ItemMemento { Kind = Kind.Second } },
				Stakes = new Dictionary<string, decimal> { ["EURUSD"] = 1000m }
			};
		}

		/// <summary>
		/// Checks every mapped member, including that each shape comes back as its own subtype.
		/// </summary>
		private static void AssertRestored(RootMemento expected, RootMemento actual)
		{
			Assert.Equal(expected.Name, actual.Name);
			Assert.Equal(expected.InstanceId, actual.InstanceId);
			Assert.Equal(expected.Kind, actual.Kind);
			Assert.Equal(expected.Flag, actual.Flag);
			Assert.Equal(expected.Optional, actual.Optional);
			Assert.Equal(expected.Shift, actual.Shift);
			Assert.Equal(expected.Created, actual.Created);
			Assert.Equal(expected.Point.Price, actual.Point.Price);
			Assert.Equal(200, actual.Color.Red);
			Assert.Null(actual.Accent);
			Assert.Equal(new[] { typeof(CircleMemento), typeof(SquareMemento) }, actual.Shapes.Select(s => s.GetType()));
			Assert.Equal(3, ((CircleMemento)actual.Shapes[0]).Radius);
			Assert.Equal("s", actual.Shapes[1].Id);
			Assert.Equal(Kind.Second, actual.Items[42].Kind);
			Assert.Equal(1000m, actual.Stakes["EURUSD"]);
		}

		[Fact]
		public void StoresInTheShapeMigrationsReadAndRestoresTheSameValues()
		{
			var mapper = CreateMapper();
			var memento = CreateMemento();

			var storage = (DynamicVariantType)mapper.Store(memento);

			Assert.Equal(2, storage["Kind"]);
			Assert.Equal(1, storage["Flag"]);
			Assert.Equal(1.25, storage["Point.Price"]);
			Assert.Equal(200, ((DynamicVariantType)storage["Color"])["Red"]);
			var shapes = Assert.IsAssignableFrom<IEnumerable<IObjectStorage>>(storage["Shapes"]).ToArray();
			Assert.Equal(new object[] { "Circle", "Square" }, shapes.Select(s => s.GetData("Type")));
			var items = Assert.IsType<Dictionary<long, IObjectStorage>>(storage["Items"]);
			Assert.Equal(1, items[42].GetData("Kind"));
			Assert.IsType<Dictionary<string, decimal>>(storage["Stakes"]);

			AssertRestored(memento, (RootMemento)mapper.Restore(typeof(RootMemento), storage));
		}

		[Fact]
		public void RestoresWhatWentThroughTheJsonFile()
		{
			// TypeNameHandling.Auto writes type names so that nested storages and typed
			// dictionaries come back as their own types. FloatParseHandling.Decimal makes JSON
			// numbers read back as decimal, the type the Stakes values hold.
			var settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				FloatParseHandling = FloatParseHandling.Decimal
			};
			var mapper = CreateMapper();
			var memento = CreateMemento();
			var file = new Dictionary<string, DynamicVariantType> { ["Root"] = (DynamicVariantType)mapper.Store(memento) };

			var json = JsonConvert.SerializeObject(file, settings);
			var read = JsonConvert.DeserializeObject<Dictionary<string, DynamicVariantType>>(json, settings);

			AssertRestored(memento, (RootMemento)mapper.Restore(typeof(RootMemento), read["Root"]));
		}

		[Fact]
		public void MissingValuesKeepDefaultsAndUnknownDiscriminatorsAreLeftOut()
		{
			var mapper = CreateMapper();
			// The storage holds only a null Color and two shapes, one of them with a discriminator
			// no map knows.
			var storage = new DynamicVariantType
			{
				{ "Color", null },
				{ "Shapes", new IObjectStorage[]
					{
						new DynamicVariantType { { "Type", "Hexagon" }, { "Id", "h" } },
						new DynamicVariantType { { "Type", "Square" }, { "Id", "s" } }
					}
				}
			};

			var restored = (RootMemento)mapper.Restore(typeof(RootMemento), storage);

			// Missing keys leave the defaults in place: Name's initializer, Kind's zero value
			// First, and the Point created by RootMemento.
			Assert.Equal("untitled", restored.Name);
			Assert.Equal(Kind.First, restored.Kind);
			Assert.NotNull(restored.Point);
			// A stored null for Color still restores a new ColorMemento, unlike Accent, which
			// MapAsNullable leaves null.
			Assert.NotNull(restored.Color);
			Assert.Null(restored.Accent);
			// Only the Square entry survives, and the Hexagon entry is dropped without an error.
			Assert.Equal("s", Assert.IsType<SquareMemento>(Assert.Single(restored.Shapes)).Id);
			// Point has no map of its own; its Price reaches storage only through the root map's
			// path.
			Assert.False(mapper.CanMap(typeof(Point)));
		}
	}
}
