/*
 * Holds the outcome of a storage load. Success wraps the loaded dictionary and marks it
 * decryptable. Failure carries a new empty dictionary and marks it not decryptable, so Storage can
 * still be read after a failure.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    internal class LoadStorageResult : ILoadStorageResult
    {
        private LoadStorageResult(Dictionary<string, DynamicVariantType> storage, bool isStorageUncryptable)
        {
            Storage = storage;
            IsStorageDecryptable = isStorageUncryptable;
        }

        public Dictionary<string, DynamicVariantType> Storage { get; }
        public bool IsStorageDecryptable { get; }

        public static ILoadStorageResult Success(Dictionary<string, DynamicVariantType> storage)
        {
            return new LoadStorageResult(storage, true);
        }

        public static ILoadStorageResult Failure()
        {
            return new LoadStorageResult(new Dictionary<string, DynamicVariantType>(), false);
        }
    }
}
