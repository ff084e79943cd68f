/*
 * Contract that reads the script version recorded in a storage collection.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public interface IStorageVersionProvider
    {
        ScriptVersion GetStorageScriptVersion(IStorageCollection storageCollection);
    }
}
