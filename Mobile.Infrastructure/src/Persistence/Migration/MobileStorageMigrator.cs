using System.Collections.Generic;
using Core.Container;
using Core.Mapper;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Persistence.Migration
{
    /// <summary>
    /// Runs the migration scripts over the stored mementoes and returns every storage the run
    /// read or wrote, to be saved back.
    /// </summary>
    public class MobileStorageMigrator : IMobileStorageMigrator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileStorageMigrator));

        private readonly IStorageMigrator _storageMigrator;
        private readonly IFactory<IStorageCollection> _storageCollectionFactory;

        public MobileStorageMigrator(IStorageMigrator storageMigrator, IFactory<IStorageCollection> storageCollectionFactory)
        {
            _storageMigrator = storageMigrator;
            _storageCollectionFactory = storageCollectionFactory;
        }

        public Dictionary<string, DynamicVariantType> Migrate()
        {
            var storageCollection = _storageCollectionFactory.Create();
            var result = _storageMigrator.MigrateStorage(storageCollection);
            _logger.Info($"Storage migration result: {result}");
            if (result == MigrationResult.FailedFromNewerVersion)
            {
                // Storage written by a newer version is left as it is.
                return new Dictionary<string, DynamicVariantType>();
            }

            return storageCollection.LoadedStorages;
        }
    }
}
