/*
 * Class map for PlantConnectionInfoMemento: each Map call pairs a name with a getter and a setter.
 * The four properties are Environment, IsOnline, Plant and MarketDataLatency, and each is stored
 * under its own property name.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class PlantConnectionInfoMementoMap : ClassMap<PlantConnectionInfoMemento>
    {
        public PlantConnectionInfoMementoMap()
        {
            Map("Environment", x => x.Environment, (t, value) => t.Environment = value);
            Map("IsOnline", x => x.IsOnline, (t, value) => t.IsOnline = value);
            Map("Plant", x => x.Plant, (t, value) => t.Plant = value);
            Map("MarketDataLatency", x => x.MarketDataLatency, (t, value) => t.MarketDataLatency = value);
        }
    }
}
