/*
 * Contract that turns a dictionary of named DynamicVariantType values into a JSON string and back.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public interface IJsonPersistenceFormatter
    {
        string Serialize(Dictionary<string, DynamicVariantType> storage);
        Dictionary<string, DynamicVariantType> Deserialize(string jsonString);
    }
}
