/*
 * Hands out one root memento per type, building it on first request from migrated or stored data,
 * and saves mementoes back through the storage translator. All lookups and loads run under _sync.
 * GetMementoByType loads on demand and takes its identity out of the loading queue. LoadAsync
 * starts one background task that drains the queue. Migration runs once, before the first load.
 * Saves copy the memento set under the lock and then write one file at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Mapper;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Persistence.Migration;
using Mobile.Infrastructure.Persistence.Translators;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    /// <summary>
    /// Keeps one instance per root memento type. The storage is migrated on first use; a memento
    /// asked for before the background load reaches it is loaded at once (or created empty when
    /// nothing is stored), and the loading queue then skips it.
    /// </summary>
    public class PersistenceService : IPersistenceService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PersistenceService));

        private readonly IMementoesIdentityMap _mementoesIdentityMap;
        private readonly IMementoesLoadingQueue _loadingQueue;
        private readonly IMementoFileStorage _mementoFileStorage;
        private readonly IStorageTranslator _storageTranslator;
        private readonly IMobileStorageMigrator _storageMigrator;
        /// <summary>
        /// Holds the loaded mementoes by type. Every entry is created by LoadMemento and guarded by
        /// _sync.
        /// </summary>
        private readonly Dictionary<Type, IRootMemento> _mementoes = new Dictionary<Type, IRootMemento>();
        private readonly object _sync = new object();
        /// <summary>
        /// One save at a time: two saves of a memento write the same "~temp" file, and the second
        /// move finds it gone.
        /// </summary>
        private readonly SemaphoreSlim _saving = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Null until the first load runs migration. After that it is never null, even when
        /// migration failed.
        /// </summary>
        private Dictionary<string, DynamicVariantType> _migratedStorages;
        /// <summary>
        /// Set once; later LoadAsync calls reuse it, so only one task drains the queue.
        /// </summary>
        private Task _loadingTask;

        public PersistenceService(IMementoesIdentityMap mementoesIdentityMap, IMementoesLoadingQueue loadingQueue,
            IMementoFileStorage mementoFileStorage, IStorageTranslator storageTranslator,
            IMobileStorageMigrator storageMigrator)
        {
            _mementoesIdentityMap = mementoesIdentityMap;
            _loadingQueue = loadingQueue;
            _mementoFileStorage = mementoFileStorage;
            _storageTranslator = storageTranslator;
            _storageMigrator = storageMigrator;
        }

        public IRootMemento GetMementoByType(Type type)
        {
            lock (_sync)
            {
                if (_mementoes.TryGetValue(type, out var memento))
                {
                    return memento;
                }

                var identity = _mementoesIdentityMap.GetMementoIdentity(type);
                // Dropping the queued entry keeps the background loader from repeating this work;
                // the loader also checks _mementoes before loading.
                _loadingQueue.Remove(identity);
                return LoadMemento(identity, type);
            }
        }

        public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new()
        {
            return (TMemento)GetMementoByType(typeof(TMemento));
        }

        public void LoadAsync()
        {
            lock (_sync)
            {
                // Using ??= under the lock means repeated calls start no second task. The task is
                // not awaited, and its failures are logged inside it.
                _loadingTask ??= Task.Run(LoadQueuedMementoes);
            }
        }

        public async Task SaveAsync()
        {
            List<KeyValuePair<Type, IRootMemento>> mementoes;
            lock (_sync)
            {
                // The snapshot is taken under the lock so that saving, which awaits, never holds
                // it. Mementoes loaded after this point wait for the next save.
                mementoes = _mementoes.ToList();
            }

            foreach (var (type, memento) in mementoes)
            {
                // Saves run one memento at a time. A failed file write is logged inside
                // SaveMementoAsync, so the loop continues past it.
                await SaveMementoAsync(type, memento).ConfigureAwait(false);
            }
        }

        public Task SaveMementoByTypeAsync(Type type)
        {
            IRootMemento memento;
            lock (_sync)
            {
                if (!_mementoes.TryGetValue(type, out memento))
                {
                    return Task.CompletedTask;
                }
            }

            return SaveMementoAsync(type, memento);
        }

        public bool CheckIfMementoFileExists(Type mementoType)
        {
            return _mementoFileStorage.CheckIfFileExists(_mementoesIdentityMap.GetMementoIdentity(mementoType));
        }

        private void LoadQueuedMementoes()
        {
            try
            {
                while (true)
                {
                    lock (_sync)
                    {
                        var item = _loadingQueue.TryDequeue();
                        if (item == null)
                        {
                            return;
                        }

                        if (!_mementoes.ContainsKey(item.Value.Type))
                        {
                            LoadMemento(item.Value.Identity, item.Value.Type);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception ends the whole drain. The remaining queued mementoes are then
                // loaded only on demand, since _loadingTask stays set.
                _logger.Error(exception, "Loading of mementoes failed");
            }
        }

        /// <summary>
        /// Called under the lock.
        /// </summary>
        private IRootMemento LoadMemento(string identity, Type type)
        {
            EnsureMigrated();
            IRootMemento memento = null;
            try
            {
                // Migrated data wins over the file, which may still hold the content from before
                // migration while the background write runs.
                if (!_migratedStorages.TryGetValue(identity, out var storage))
                {
                    storage = _mementoFileStorage.TryLoad(identity);
                }

                if (storage != null)
                {
                    // A translation result that is not an IRootMemento becomes null and falls back
                    // to a new instance.
                    memento = _storageTranslator.TryToTranslateToMemento(identity, storage) as IRootMemento;
                }
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, $"Can not load memento {identity}");
            }

            // Any failure or missing data gives a default instance made by the parameterless
            // constructor. It is cached like a loaded memento, so stored data is not read again
            // later.
            memento ??= (IRootMemento)Activator.CreateInstance(type);
            _mementoes[type] = memento;
            return memento;
        }

        private void EnsureMigrated()
        {
            if (_migratedStorages != null)
            {
                return;
            }

            try
            {
                _migratedStorages = _storageMigrator.Migrate();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Storage migration failed");
                // An empty result still marks migration as done, so a failing migrator is not
                // retried on every load.
                _migratedStorages = new Dictionary<string, DynamicVariantType>();
            }

            foreach (var (identity, storage) in _migratedStorages)
            {
                // Writes are started without awaiting, so loading is not held up; only their
                // faults are observed and logged.
                var saving = _mementoFileStorage.SaveAsync(identity, storage);
                saving.ContinueWith(t => _logger.Warn(t.Exception, $"Can not save migrated storage {identity}"),
                    TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        private async Task SaveMementoAsync(Type type, IRootMemento memento)
        {
            if (!(memento is IStorableMemento storableMemento))
            {
                return;
            }

            var storage = _storageTranslator.TryTranslateToStorage(storableMemento);
            if (storage == null)
            {
                return;
            }

            // The translation above runs outside the semaphore; only the file write is serialized.
            await _saving.WaitAsync().ConfigureAwait(false);
            try
            {
                await _mementoFileStorage.SaveAsync(_mementoesIdentityMap.GetMementoIdentity(type), storage).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, $"Can not save memento {type.Name}");
            }
            finally
            {
                _saving.Release();
            }
        }
    }
}
