/*
 * Reflection helpers shared by the collection, dictionary and value-conversion code. They find an
 * element type or generic interface and build a collection of a given type from items that are
 * already converted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper.Configuration
{
    internal static class CollectionTypes
    {
        /// <summary>
        /// int[] gives int, List&lt;string&gt; gives string and string gives char; a type without
        /// IEnumerable&lt;&gt; gives null.
        /// </summary>
        internal static Type GetElementType(Type collectionType)
        {
            if (collectionType.IsArray)
            {
                return collectionType.GetElementType();
            }
            return FindGenericInterface(collectionType, typeof(IEnumerable<>))?.GetGenericArguments()[0];
        }

        internal static Type FindGenericInterface(Type type, Type genericInterface)
        {
            // The type itself is checked first because GetInterfaces on an interface type such as
            // IEnumerable<int> does not list that interface.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
            {
                return type;
            }
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
        }

        /// <summary>
        /// Builds a collection of the member's type: an array, a List for an interface type, or an
        /// instance of the concrete type filled through its Add method.
        /// </summary>
        internal static object Create(Type collectionType, Type elementType, IList<object> items)
        {
            if (collectionType.IsArray)
            {
                // Each item must be assignable to elementType, or SetValue throws.
                var array = Array.CreateInstance(elementType, items.Count);
                for (var i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            var instanceType = collectionType.IsInterface || collectionType.IsAbstract
                ? typeof(List<>).MakeGenericType(elementType)
                : collectionType;
            // A concrete type needs a parameterless constructor, which may be private, and an Add
            // method that takes exactly elementType.
            var collection = Activator.CreateInstance(instanceType, true);
            var add = instanceType.GetMethod("Add", new[] { elementType });
            foreach (var item in items)
            {
                add.Invoke(collection, new[] { item });
            }
            return collection;
        }
    }
}
