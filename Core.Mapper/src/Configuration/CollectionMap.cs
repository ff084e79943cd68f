/*
 * Turns a collection member into a sequence and back through the mapping context. On store, each
 * element either becomes a nested storage or stays a plain value. On restore, nested storages
 * become objects of the discriminated type, or of the element type when no discriminator field is
 * set, and plain values are converted to the element type. DiscriminateOnField and
 * DiscriminatorValueFor configure the map fluently before first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// A collection member, stored as a sequence with one storage per element. With a
    /// discriminator field each element storage also carries the value naming its type, and that
    /// value picks the type on restore; an element whose value names no type is left out.
    /// </summary>
    public class CollectionMap<T, TCollection> : MemberMap<T>
    {
        private readonly Func<T, TCollection> _get;
        private readonly Action<T, TCollection> _set;
        /// <summary>
        /// The element type is derived from the collection type: List&lt;Point&gt; gives Point, and
        /// a non-generic collection gives object. It is used for plain values and for storages when
        /// no discriminator field is set.
        /// </summary>
        private readonly Type _elementType;
        /// <summary>
        /// Maps each exact runtime element type to the string written for it; registering a type
        /// again replaces its value.
        /// </summary>
        private readonly Dictionary<Type, string> _discriminatorValues = new Dictionary<Type, string>();
        private string _discriminatorField;

        internal CollectionMap(string name, Func<T, TCollection> get, Action<T, TCollection> set)
            : base(name)
        {
            _get = get;
            _set = set;
            _elementType = CollectionTypes.GetElementType(typeof(TCollection)) ?? typeof(object);
        }

        public CollectionMap<T, TCollection> DiscriminateOnField(string fieldName)
        {
            _discriminatorField = fieldName;
            return this;
        }

        public CollectionMap<T, TCollection> DiscriminatorValueFor<TElement>(string value)
        {
            _discriminatorValues[typeof(TElement)] = value;
            return this;
        }

        internal override void Store(T source, IObjectStorage storage, IMappingContext context)
        {
            var collection = _get(source);
            if (collection == null)
            {
                storage.SetData(Name, null);
                return;
            }
            var items = ((IEnumerable)collection).Cast<object>().Select(item => StoreItem(item, context)).ToArray();
            // The sequence is saved as IObjectStorage[] when every element is null or a nested
            // storage, and as object[] otherwise. For example, [point, null] gives an
            // IObjectStorage[] of two, [1, 2] gives an object[], and an empty collection gives an
            // empty IObjectStorage[].
            storage.SetData(Name, items.All(item => item == null || item is IObjectStorage)
                ? items.Cast<IObjectStorage>().ToArray()
                : (object)items);
        }

        private object StoreItem(object item, IMappingContext context)
        {
            // Nulls and values whose type has no class map are kept as they are, and no
            // discriminator is written for them.
            if (item == null || !context.CanMap(item.GetType()))
            {
                return item;
            }
            var itemStorage = context.StoreObject(item);
            if (_discriminatorField != null)
            {
                // The lookup uses the exact runtime type, so a subclass needs its own value even
                // when its base type has one.
                if (!_discriminatorValues.TryGetValue(item.GetType(), out var discriminatorValue))
                {
                    throw new InvalidOperationException($"No discriminator value for {item.GetType()} in {Name}");
                }
                itemStorage.SetData(_discriminatorField, discriminatorValue);
            }
            return itemStorage;
        }

        /// <summary>
        /// A missing or null sequence leaves the member as it is.
        /// </summary>
        internal override void Restore(IObjectStorage storage, T target, IMappingContext context)
        {
            // A string is also IEnumerable, so it is excluded here; any other value that is not a
            // sequence also leaves the member untouched.
            if (!(storage.GetData(Name) is IEnumerable stored) || stored is string)
            {
                return;
            }
            var items = new List<object>();
            foreach (var item in stored)
            {
                if (item is IObjectStorage itemStorage)
                {
                    // Skipping shifts positions: with "c" and "s" registered, a stored [c, t, s]
                    // restores as two elements.
                    var type = GetElementType(itemStorage);
                    if (type != null)
                    {
                        items.Add(context.RestoreObject(type, itemStorage));
                    }
                }
                else
                {
                    items.Add(context.ConvertFromStorage(item, _elementType));
                }
            }
            // The member always receives a newly built collection, never the one it held before.
            _set(target, (TCollection)CollectionTypes.Create(typeof(TCollection), _elementType, items));
        }

        private Type GetElementType(IObjectStorage itemStorage)
        {
            if (_discriminatorField == null)
            {
                return _elementType;
            }
            // A missing or non-string field becomes null here. For example, with Circle registered
            // as "c" and Square as "s", the value "s" gives Square and "t" matches nothing, so it
            // gives null.
            var discriminatorValue = itemStorage.GetData(_discriminatorField) as string;
            return _discriminatorValues.FirstOrDefault(pair => pair.Value == discriminatorValue).Key;
        }
    }
}
