/*
 * Holds items read from a cache together with their protection string, both set once in the
 * constructor and read-only.
 */
namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public class CacheReadResult<T>
    {
        public CacheReadResult(T[] items, string protectionData)
        {
            Items = items;
            ProtectionData = protectionData;
        }

        public T[] Items { get; }
        public string ProtectionData { get; }
    }
}
