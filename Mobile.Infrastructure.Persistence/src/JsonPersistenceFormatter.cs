/*
 * Converts the storage dictionary to and from indented JSON with Newtonsoft.Json. Type names are
 * written only where the runtime type differs from the declared one. On reading, every such name
 * passes through a binder that resolves the type and rejects anything outside an allowed set.
 * Floating-point numbers are read as decimal rather than double.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Core.Mapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Mobile.Infrastructure.Persistence
{
    public class JsonPersistenceFormatter : IJsonPersistenceFormatter
    {
        /// <summary>
        /// Serialize and Deserialize share one settings object, so the binder that names types on
        /// writing is the same one that checks them on reading.
        /// </summary>
        private readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            SerializationBinder = new PersistenceJsonDeserializationBinder(),
            FloatParseHandling = FloatParseHandling.Decimal
        };

        public string Serialize(Dictionary<string, DynamicVariantType> storage)
        {
            return JsonConvert.SerializeObject(storage, _jsonSerializerSettings);
        }

        public Dictionary<string, DynamicVariantType> Deserialize(string jsonString)
        {
            // A JSON literal null deserializes to null, which is replaced by an empty dictionary,
            // so callers never receive null.
            return JsonConvert.DeserializeObject<Dictionary<string, DynamicVariantType>>(jsonString,
                       _jsonSerializerSettings) ??
                   new Dictionary<string, DynamicVariantType>();
        }

        private class PersistenceJsonDeserializationBinder : ISerializationBinder
        {
            private static readonly Assembly[] AllowedAssemblies =
            {
                typeof(DynamicVariantType).Assembly,
                typeof(JsonPersistenceFormatter).Assembly
            };

            /// <summary>
            /// Loads the named assembly when one is given, and otherwise resolves the name through
            /// Type.GetType; both throw when the type is missing. The resolved type must then pass
            /// IsAllowed, or a JsonSerializationException stops deserialization.
            /// </summary>
            public Type BindToType(string assemblyName, string typeName)
            {
                var type = assemblyName != null
                    ? Assembly.Load(assemblyName).GetType(typeName, true) ?? throw new NullReferenceException()
                    : Type.GetType(typeName, true) ?? throw new NullReferenceException();
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException($"Type '{typeName}' is not allowed.");
                }

                return type;
            }

            // Stored are the storages, their arrays, and the lists and dictionaries of plain values or storages.
            private static bool IsAllowed(Type type)
            {
                // An array is allowed exactly when its element type is, checked recursively, so
                // both int[] and an array of storages pass.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) ||
                                           type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
                {
                    // Every generic argument must pass, so Dictionary<string, DynamicVariantType>
                    // is accepted while a List of a class from another assembly is rejected.
                    return Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
                }

                return type.IsValueType || type == typeof(string) || type == typeof(object) ||
                       Array.IndexOf(AllowedAssemblies, type.Assembly) >= 0;
            }

            /// <summary>
            /// Writes the full assembly name and full type name, the pair that BindToType later
            /// reads back; Name is used only when FullName is null.
            /// </summary>
            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = serializedType.Assembly.FullName;
                typeName = serializedType.FullName ?? serializedType.Name;
            }
        }
    }
}
