/*
 * Serves memento storages by identity for migration scripts. Each storage is loaded from the
 * memento file storage on first request and cached, so later edits act on the same object. The
 * indexer getter and Contains both go through TryGetStorage. The setter touches only the cache,
 * while Remove drops the entry from both the cache and the memento file storage.
 */
using System.Collections.Generic;
using Core.Mapper;
using Mobile.Infrastructure.Persistence.PersistenceService;

namespace Mobile.Infrastructure.Persistence.Migration
{
    /// <summary>
    /// Storage collection over the memento files: a storage is read from its file on first use and
    /// kept in LoadedStorages, where the migration scripts edit it.
    /// </summary>
    public class MobileStorageCollection : IStorageCollection
    {
        private readonly IMementoFileStorage _mementoFileStorage;

        public MobileStorageCollection(IMementoFileStorage mementoFileStorage)
        {
            _mementoFileStorage = mementoFileStorage;
        }

        public Dictionary<string, DynamicVariantType> LoadedStorages { get; } = new Dictionary<string, DynamicVariantType>();

        public DynamicVariantType this[string identity]
        {
            get
            {
                // A missing storage throws rather than giving null, so scripts test with
                // TryGetStorage or Contains first.
                if (!TryGetStorage(identity, out var storage))
                {
                    throw new KeyNotFoundException($"No storage for {identity}");
                }

                return storage;
            }
            set => LoadedStorages[identity] = value;
        }

        public bool Contains(string identity)
        {
            // Loads and caches the storage as a side effect.
            return TryGetStorage(identity, out _);
        }

        public void Remove(string identity)
        {
            LoadedStorages.Remove(identity);
            _mementoFileStorage.Remove(identity);
        }

        public bool TryGetStorage(string identity, out DynamicVariantType storage)
        {
            if (LoadedStorages.TryGetValue(identity, out storage))
            {
                return true;
            }

            storage = _mementoFileStorage.TryLoad(identity);
            if (storage == null)
            {
                return false;
            }

            LoadedStorages[identity] = storage;
            return true;
        }

        public bool TryGetRawJson(string identity, out string rawJson)
        {
            // Raw JSON bypasses the cache, so it shows the file's content, not edits made to a
            // loaded storage.
            return _mementoFileStorage.TryLoadRawJson(identity, out rawJson);
        }
    }
}
