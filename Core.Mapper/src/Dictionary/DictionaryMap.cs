/*
 * Rebuilds a dictionary member on restore, converting keys and values to the types read from the
 * member's IDictionary<,> interface. Keys are copied unchanged on store and converted only on
 * restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Core.Mapper.Dictionary
{
    /// <summary>
    /// A dictionary member. Values whose type has a class map are stored as a
    /// Dictionary&lt;TKey, IObjectStorage&gt;; other values are stored as a copy of the dictionary.
    /// </summary>
    internal class DictionaryMap<T, TDictionary> : MemberMap<T>
    {
        private readonly Func<T, TDictionary> _get;
        private readonly Action<T, TDictionary> _set;
        private readonly Type _keyType;
        private readonly Type _valueType;

        internal DictionaryMap(string name, Func<T, TDictionary> get, Action<T, TDictionary> set)
            : base(name)
        {
            _get = get;
            _set = set;
            // Dictionary<string, Point> gives string and Point; a type without IDictionary<,>
            // falls back to object for both.
            var dictionaryInterface = CollectionTypes.FindGenericInterface(typeof(TDictionary), typeof(IDictionary<,>));
            _keyType = dictionaryInterface?.GetGenericArguments()[0] ?? typeof(object);
            _valueType = dictionaryInterface?.GetGenericArguments()[1] ?? typeof(object);
        }

        internal override void Store(T source, IObjectStorage storage, IMappingContext context)
        {
            // The runtime dictionary must implement the non-generic IDictionary, or this cast
            // throws.
            var dictionary = (IDictionary)_get(source);
            if (dictionary == null)
            {
                storage.SetData(Name, null);
                return;
            }
            // This is decided by the declared value type, not by each value. For
            // Dictionary<string, object>, values are copied as they are unless object itself has a
            // map.
            var storeAsObjects = context.CanMap(_valueType);
            var stored = (IDictionary)Activator.CreateInstance(
                typeof(Dictionary<,>).MakeGenericType(_keyType, storeAsObjects ? typeof(IObjectStorage) : _valueType));
            foreach (DictionaryEntry entry in dictionary)
            {
                // Null values stay as null entries.
                stored.Add(entry.Key, storeAsObjects && entry.Value != null ? context.StoreObject(entry.Value) : entry.Value);
            }
            storage.SetData(Name, stored);
        }

        /// <summary>
        /// A missing or null dictionary leaves the member as it is.
        /// </summary>
        internal override void Restore(IObjectStorage storage, T target, IMappingContext context)
        {
            if (!(storage.GetData(Name) is IDictionary stored))
            {
                return;
            }
            // Interface or abstract member types become Dictionary<TKey, TValue>; concrete types
            // need a parameterless constructor, which may be private.
            var instanceType = typeof(TDictionary).IsInterface || typeof(TDictionary).IsAbstract
                ? typeof(Dictionary<,>).MakeGenericType(_keyType, _valueType)
                : typeof(TDictionary);
            var dictionary = (IDictionary)Activator.CreateInstance(instanceType, true);
            foreach (DictionaryEntry entry in stored)
            {
                // Nested values are always restored as the declared value type, never as a
                // subtype.
                var value = entry.Value is IObjectStorage valueStorage
                    ? context.RestoreObject(_valueType, valueStorage)
                    : context.ConvertFromStorage(entry.Value, _valueType);
                // The indexer lets a later key win when two stored keys convert to the same key.
                // With MapperRegistry, a stored "7" becomes 7 for an int key.
                dictionary[context.ConvertFromStorage(entry.Key, _keyType)] = value;
            }
            _set(target, (TDictionary)dictionary);
        }
    }
}
