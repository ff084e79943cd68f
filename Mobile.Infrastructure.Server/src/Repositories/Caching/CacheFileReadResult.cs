/*
 * Holds the outcome state of a cache file read together with the items that were read, both set
 * once in the constructor.
 */
namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public class CacheFileReadResult<T>
    {
        public CacheFileReadResult(CacheReadResultState state, T[] items)
        {
            Items = items;
            State = state;
        }

        public T[] Items { get; }
        public CacheReadResultState State { get; }
    }
}
