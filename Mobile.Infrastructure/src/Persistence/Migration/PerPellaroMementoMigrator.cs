using System;
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration
{
    /// <summary>
    /// Moves a memento that was stored once for the app into the per-Pellaro memento, under the
    /// id of the user stored in the login memento ("Items" keyed by user id). Without a stored
    /// user the old memento is left as it is; an entry the user already has is kept.
    /// </summary>
    public static class PerPellaroMementoMigrator
    {
        private const string LoginMemento = "CIdLoginMemento";
        private const string UserProfile = "UserProfile";
        private const string UserId = "UserId";
        private const string Items = "Items";

        public static void MigrateOneMemento(IStorageCollection storageCollection, string oldMementoKey, string perPellaroMementoKey)
        {
            if (!storageCollection.TryGetStorage(oldMementoKey, out var oldStorage))
            {
                return;
            }

            if (!storageCollection.TryGetStorage(LoginMemento, out var loginStorage) ||
                !(loginStorage[UserProfile] is DynamicVariantType profile) ||
                profile[UserId] == null)
            {
                return;
            }

            var userId = Convert.ToInt64(profile[UserId]);
            if (!storageCollection.TryGetStorage(perPellaroMementoKey, out var perPellaroStorage))
            {
                perPellaroStorage = new DynamicVariantType();
            }

            if (!(perPellaroStorage[Items] is Dictionary<long, IObjectStorage> items))
            {
                items = new Dictionary<long, IObjectStorage>();
                perPellaroStorage[Items] = items;
            }

            if (!items.ContainsKey(userId))
            {
                items[userId] = oldStorage;
            }

            storageCollection[perPellaroMementoKey] = perPellaroStorage;
            storageCollection.Remove(oldMementoKey);
        }
    }
}
