/*
 * Result of loading storage: the dictionary of storages and whether the storage was decryptable.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public interface ILoadStorageResult
    {
        Dictionary<string, DynamicVariantType> Storage { get; }
        bool IsStorageDecryptable { get; }
    }
}
