/*
 * Contract for writing a dictionary of named DynamicVariantType values to a stream and reading one
 * back.
 */
using System.Collections.Generic;
using System.IO;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public interface IBinaryPersistenceFormatter
    {
        void Serialize(Dictionary<string, DynamicVariantType> storage, Stream memoryStream);
        Dictionary<string, DynamicVariantType> Deserialize(Stream stream);
    }
}
