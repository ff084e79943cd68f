/*
 * Registers the storage keys EnvironmentName and EnvironmentType for ProxyEnvironmentMemento, each
 * with a getter used when storing and a setter used when restoring.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class ProxyEnvironmentMementoMap : ClassMap<ProxyEnvironmentMemento>
    {
        public ProxyEnvironmentMementoMap()
        {
            Map("EnvironmentName", x => x.EnvironmentName, (t, value) => t.EnvironmentName = value);
            Map("EnvironmentType", x => x.EnvironmentType, (t, value) => t.EnvironmentType = value);
        }
    }
}
