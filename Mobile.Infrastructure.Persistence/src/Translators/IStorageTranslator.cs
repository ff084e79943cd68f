/*
 * Contract for converting between storage dictionaries and identity-keyed mementoes, in bulk or
 * one item at a time. The implementation returns null from the single-item methods when an item
 * cannot be converted.
 */
using System.Collections.Generic;
using Core.Mapper;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Translators
{
    public interface IStorageTranslator
    {
        Dictionary<string, DynamicVariantType> TranslateToStorage(Dictionary<string, IStorableMemento> mementoes);
        Dictionary<string, IStorableMemento> TranslateToMementoes(Dictionary<string, DynamicVariantType> storages);
        IStorableMemento TryToTranslateToMemento(string identity, DynamicVariantType storage);
        DynamicVariantType? TryTranslateToStorage(IStorableMemento memento);        
    }
}
