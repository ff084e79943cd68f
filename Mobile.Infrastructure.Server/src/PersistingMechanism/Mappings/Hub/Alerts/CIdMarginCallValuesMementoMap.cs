/*
 * Registers CIdMarginCallValuesMemento for persistence, mapping its MarginLevelThresholds
 * dictionary as one unit through a getter and a replacing setter.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Server.Connection.CId.Alerts;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Mappings.Hub.Alerts
{
    public class CIdMarginCallValuesMementoMap : ClassMap<CIdMarginCallValuesMemento>
    {
        public CIdMarginCallValuesMementoMap()
        {
            MapAsDictionary(memento => memento.MarginLevelThresholds, (memento, value) => memento.MarginLevelThresholds = value);
        }
    }
}
