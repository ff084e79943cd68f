/*
 * Stores mementoes as files keyed by an identity string; saving is async, while loading, raw JSON
 * reads, existence checks and removal are synchronous.
 */
using Core.Mapper;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public interface IMementoFileStorage
    {
        void Remove(string identity);
        DynamicVariantType TryLoad(string identity);
        bool TryLoadRawJson(string identity, out string rawJson);
        Task SaveAsync(string identity, DynamicVariantType storage);
        bool CheckIfFileExists(string identity);
    }
}
