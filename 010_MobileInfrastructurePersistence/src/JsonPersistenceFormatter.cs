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
            return JsonConvert.DeserializeObject<Dictionary<string, DynamicVariantType>>(jsonString,
                       _jsonSerializerSettings) ??
                   new Dictionary<string, DynamicVariantType>();
        }

        private class PersistenceJsonDeserializationBinder : ISerializationBinder
        {
            public Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != null)
                {
                    return Assembly.Load(assemblyName).GetType(typeName, true) ?? throw new NullReferenceException();
                }

                return Type.GetType(typeName, true) ?? throw new NullReferenceException();
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = serializedType.Assembly.FullName;
                typeName = serializedType.FullName ?? serializedType.Name;
            }
        }
    }
}
