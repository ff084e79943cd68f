/*
 * Contract for a set of storages keyed by identity string, with indexed read and write, a
 * membership test, removal, and try-get access to a storage or its raw JSON.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public interface IStorageCollection
    {
        DynamicVariantType this[string identity] { get; set; }

        Dictionary<string, DynamicVariantType> LoadedStorages { get; }

        bool Contains(string identity);

        void Remove(string identity);
        bool TryGetStorage(string identity, out DynamicVariantType? storage);
        bool TryGetRawJson(string identity, out string? rawJson);
    }
}
