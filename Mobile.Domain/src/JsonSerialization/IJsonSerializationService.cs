/*
 * JSON serialization to and from strings, with both generic and runtime-Type deserialization.
 */
using System;

namespace Mobile.Domain.JsonSerialization
{
    public interface IJsonSerializationService
    {
        string Serialize<T>(T content);

        T Deserialize<T>(string serializedContent);

        object Deserialize(string serializedContent, Type contentType);
    }
}
