/*
 * Converts between stored DynamicVariantType entries and mementoes through the class mapper. The
 * bulk methods loop over a dictionary, call the single-item method for each entry, keep the same
 * identity key and drop entries that come back null. Restoring first looks up the memento type for
 * the identity and then needs a registered class map, while storing picks the class map from the
 * memento's runtime type. Mapper exceptions are caught and logged only when restoring.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Mapper;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Translators
{
    [Export(InstanceKind.NoInstance, typeof(IStorageTranslator))]
    public class StorageTranslator : IStorageTranslator
    {
        private readonly IClassMapper _classMapper;
        private readonly IMementoesIdentityMap _mementoesIdentityMap;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("StorageTranslator");

        public StorageTranslator(IMementoesIdentityMap mementoesIdentityMap, IClassMapper classMapper)
        {
            _mementoesIdentityMap = mementoesIdentityMap;
            _classMapper = classMapper;
        }
        public Dictionary<string, IStorableMemento> TranslateToMementoes(Dictionary<string, DynamicVariantType> storages)
        {
            var storableMementosMap = new Dictionary<string, IStorableMemento>();
            foreach (var storageItem in storages)
            {
                var identity = storageItem.Key;
                var storage = storageItem.Value;
                var storableMemento = TryToTranslateToMemento(identity, storage);
                // Null means the identity is unknown, has no class map, or failed to restore. Such
                // entries are left out instead of failing the whole translation.
                if (storableMemento != null)
                {
                    // Add cannot hit a duplicate key because the keys come from the source
                    // dictionary.
                    storableMementosMap.Add(identity, storableMemento);
                }
            }
            return storableMementosMap;
        }

        public IStorableMemento TryToTranslateToMemento(string identity, DynamicVariantType storage)
        {
            // Unknown identities return null without any log entry, unlike the two cases below.
            if (!_mementoesIdentityMap.TryGetMementoType(identity, out Type? mementoType))
            {
                return null;
            }
            if (!_classMapper.CanMap(mementoType))
            {
                _logger.Info("The ClassMap for memento {0} is not registered", mementoType.Name);
                return null;
            }
            try
            {
                // A restored object that is not an IStorableMemento makes the cast throw, and the
                // catch below handles that too.
                return (IStorableMemento)_classMapper.Restore(mementoType, storage);
            }
            catch (Exception exc)
            {
                // Logs the storage dump, the exception and an error line, then returns null so one
                // bad entry does not stop TranslateToMementoes.
                _logger.Info("Dump storage");
                _logger.Info(storage.ToString());
                _logger.Info(exc);
                _logger.DevError("Memento with id = " + identity + " was restored with exception:");
                return null;
            }
        }

        public Dictionary<string, DynamicVariantType> TranslateToStorage(Dictionary<string, IStorableMemento> mementoes)
        {
            var dictionary = new Dictionary<string, DynamicVariantType>();
            foreach (var memento in mementoes)
            {
                var storableMemento = memento.Value;
                var storage = TryTranslateToStorage(storableMemento);
                if (storage != null)
                {
                    dictionary.Add(memento.Key, storage);
                }
            }
            return dictionary;
        }
        public DynamicVariantType TryTranslateToStorage(IStorableMemento memento)
        {
            var mementoType = memento.GetType();
            // No identity lookup happens here; TranslateToStorage keeps the caller's key for the
            // result.
            if (!_classMapper.CanMap(mementoType))
            {
                return null;
            }
            // The as cast yields null when Store returns something other than a
            // DynamicVariantType, and TranslateToStorage then skips that entry. Exceptions from
            // Store are not caught here.
            return _classMapper.Store(memento) as DynamicVariantType;
        }
    }
}
