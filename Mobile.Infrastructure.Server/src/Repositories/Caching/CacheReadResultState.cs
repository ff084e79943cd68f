/*
 * Outcome of reading a cache file: no file, read successfully, or present but unreadable.
 */
namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public enum CacheReadResultState
    {
        NotFound,
        Read,
        Corrupted
    }
}
