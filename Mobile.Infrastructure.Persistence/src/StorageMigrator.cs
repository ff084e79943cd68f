/*
 * Brings a storage collection up to the highest script version known to the scripts provider. A
 * collection without a version entry is stamped with that version and no script runs. An older
 * collection runs each newer script in ascending order, recording the version after each one. A
 * newer collection is left untouched and reported as failed. The version entry is stored under the
 * identity of VersionMemento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.InstancePerDependency, typeof(IStorageMigrator))]
    public class StorageMigrator : IStorageMigrator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StorageMigrator));

        private readonly IMementoesIdentityMap _mementoesIdentityMap;
        private readonly IMigrationScriptsProvider _scriptsProvider;
        private readonly IStorageVersionProvider _storageVersionProvider;
        /// <summary>
        /// Identity of VersionMemento, looked up once in the constructor and used for the presence
        /// check in MigrateStorage.
        /// </summary>
        private readonly string _versionIdentity;

        public StorageMigrator(IMigrationScriptsProvider scriptsProvider,
            IStorageVersionProvider storageVersionProvider,
            IMementoesIdentityMap mementoesIdentityMap)
        {
            _versionIdentity = mementoesIdentityMap.GetMementoIdentity(typeof(VersionMemento));
            _scriptsProvider = scriptsProvider;
            _storageVersionProvider = storageVersionProvider;
            _mementoesIdentityMap = mementoesIdentityMap;
        }

        /// <summary>
        /// Recomputed from the provider's scripts on every read. With no scripts it is 0.0.1, the
        /// lowest version BuildFrom allows, so an empty provider still yields a valid version.
        /// </summary>
        public ScriptVersion MaxScriptVersion
        {
            get
            {
                var scripts = _scriptsProvider.GetScripts();
                if (scripts.Count <= 0)
                {
                    return ScriptVersion.BuildFrom(0, 0, 1);
                }

                return scripts.Keys.Max();
            }
        }

        public MigrationResult MigrateStorage(IStorageCollection storageCollection)
        {
            if (!storageCollection.Contains(_versionIdentity))
            {
                FillScriptVersion(storageCollection, MaxScriptVersion);
                return MigrationResult.Actual;
            }

            var storageVersion = _storageVersionProvider.GetStorageScriptVersion(storageCollection);
            _logger.Info(
                $"Current script version = {storageVersion.FormatForLog()}, Max script version = {MaxScriptVersion.FormatForLog()}");
            if (storageVersion == MaxScriptVersion)
            {
                return MigrationResult.Actual;
            }

            if (storageVersion > MaxScriptVersion)
            {
                return MigrationResult.FailedFromNewerVersion;
            }

            // Ordering by key runs scripts from oldest to newest, and ToList gathers them before
            // the first script changes the collection. For example, storage at 1.0.2 with scripts
            // 1.0.1, 1.0.3 and 1.1.1 runs 1.0.3 and then 1.1.1.
            GetNewScripts(storageVersion)
                .OrderBy(pair => pair.Key)
                .ToList()
                .ForEach(script => Upgrade(script, storageCollection));

            FillScriptVersion(storageCollection);

            return MigrationResult.ActualFromOlderVersion;
        }

        public void FillScriptVersion(IStorageCollection storageCollection)
        {
            FillScriptVersion(storageCollection, MaxScriptVersion);
        }

        private IEnumerable<KeyValuePair<ScriptVersion, Action<IStorageCollection>>>
            GetNewScripts(ScriptVersion versionToUpgradeFrom)
        {
            return _scriptsProvider.GetScripts().Where(pair => pair.Key > versionToUpgradeFrom);
        }

        /// <summary>
        /// Records the script's version right after it runs, so if a later script throws, the
        /// collection names the last script that completed.
        /// </summary>
        private void Upgrade(KeyValuePair<ScriptVersion, Action<IStorageCollection>> script,
            IStorageCollection storageCollection)
        {
            script.Value(storageCollection);
            FillScriptVersion(storageCollection, script.Key);
        }

        private void FillScriptVersion(IStorageCollection collectionToFillVersion, ScriptVersion scriptVersion)
        {
            var identity = _mementoesIdentityMap.GetMementoIdentity(typeof(VersionMemento));
            collectionToFillVersion[identity] = scriptVersion.ToDynamicVariantType();
        }
    }
}
