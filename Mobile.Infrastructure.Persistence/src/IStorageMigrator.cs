/*
 * Contract for migrating a storage collection and stamping it with a script version.
 * MigrationResult tells storage that was already actual, made actual from an older version, or
 * failed because it came from a newer version.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public interface IStorageMigrator
    {
        MigrationResult MigrateStorage(IStorageCollection storageCollection);
        void FillScriptVersion(IStorageCollection storageCollection);

        public ScriptVersion MaxScriptVersion { get; }
    }

    public enum MigrationResult
    {
        Actual,
        ActualFromOlderVersion,
        FailedFromNewerVersion
    }
}
