using System.Collections.Generic;

namespace Core.Mapper
{
    internal static class StorageExtensions
    {
        /// <summary>
        /// Tells a value stored as null from a value that was never stored. Storages that cannot
        /// tell the two apart count a null as missing.
        /// </summary>
        internal static bool Contains(this IObjectStorage storage, string name)
        {
            return storage is IDictionary<string, object> dictionary
                ? dictionary.ContainsKey(name)
                : storage.GetData(name) != null;
        }
    }
}
