/*
 * Contract for loading storage from a file path, saving a storage dictionary to a named file
 * asynchronously, and reading a file's content as raw JSON.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public interface IFileStorage
    {
        ILoadStorageResult LoadStorageFrom(string filePath);
        Task SaveStorageToFile(string filename, Dictionary<string, DynamicVariantType> storage);

        bool TryLoadStorageAsRawJson(string filePath, out string? rawJson);
    }
}
