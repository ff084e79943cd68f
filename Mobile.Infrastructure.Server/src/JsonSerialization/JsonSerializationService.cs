/*
 * Wraps Newtonsoft.Json with one settings object built in the constructor: output is indented, and
 * enums are written as their names rather than numbers. Serialize and both Deserialize overloads
 * share these settings, so enum names written here read back through the same converter.
 */
using System;
using Mobile.Domain.JsonSerialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Mobile.Infrastructure.Server.JsonSerialization
{
    public class JsonSerializationService : IJsonSerializationService
    {
        public JsonSerializationService()
        {
            JsonSerializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                Converters = {new StringEnumConverter()}
            };
        }

        /// <summary>
        /// Visible to subclasses, which can change converters or formatting for all three calls at
        /// once.
        /// </summary>
        protected JsonSerializerSettings JsonSerializerSettings { get; }

        public string Serialize<T>(T content)
        {
            return JsonConvert.SerializeObject(content, JsonSerializerSettings);
        }

        public T Deserialize<T>(string serializedContent)
        {
            return JsonConvert.DeserializeObject<T>(serializedContent, JsonSerializerSettings);
        }

        public object Deserialize(string serializedContent, Type contentType)
        {
            return JsonConvert.DeserializeObject(serializedContent, contentType, JsonSerializerSettings);
        }
    }
}
