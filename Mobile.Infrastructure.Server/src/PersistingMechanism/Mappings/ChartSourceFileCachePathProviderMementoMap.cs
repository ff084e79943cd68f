/*
 * Registers ChartSourceFileCachePathProviderMemento for persistence. Its SymbolFolderNames
 * dictionary is mapped as a whole, through a getter and a setter that replaces the dictionary on
 * load.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Server.ChartSource.Cache;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Mappings
{
    public class ChartSourceFileCachePathProviderMementoMap : ClassMap<ChartSourceFileCachePathProviderMemento>
    {
        public ChartSourceFileCachePathProviderMementoMap()
        {
            MapAsDictionary(memento => memento.SymbolFolderNames, (memento, value) => memento.SymbolFolderNames = value);
        }
    }
}
